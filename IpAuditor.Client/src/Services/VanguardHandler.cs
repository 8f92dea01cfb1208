namespace IpAuditor.Client.Services
{
    /// <summary>
    /// What the licence and update server's client is handed: the proxy its calls go through, null for none.
    /// </summary>
    public class VanguardHandler
    {
        public string Proxy { get; set; }
    }
}
