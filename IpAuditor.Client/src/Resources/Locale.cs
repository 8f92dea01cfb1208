namespace IpAuditor.Client.Resources
{
    /// <summary>
    /// The texts the program shows, in English.
    /// </summary>
    public class Locale
    {
        public string SetLicenseSuccess => "The licence was set successfully.";
    }
}
