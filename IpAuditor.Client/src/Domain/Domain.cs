namespace IpAuditor.Domain.Clients
{
    public static class Origin
    {
        /// <summary>
        /// Name of the program's folder under the user's application data.
        /// </summary>
        public const string AppName = "IpAuditor";
    }
}

namespace IpAuditor.Domain.Exception
{
    public class CheckFailedException : System.Exception
    {
    }
}

namespace IpAuditor.Domain.Model
{
    public class VersionInfo
    {
    }

    public class ApplicationInfo
    {
    }
}
