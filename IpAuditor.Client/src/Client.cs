namespace IpAuditor.Client
{
    /// <summary>
    /// The broker this device is registered for.
    /// </summary>
    public static class Client
    {
        public static string BrokerType { get; set; }
        public static string SelectedBrokerType { get; set; }
        public static bool IsRegistered { get; set; }
    }
}
