// Stand-ins for the types of the maker's licence server client that the program names.
using System;

namespace VanguardApi.Exception
{
    public class AccountBlockedException : System.Exception
    {
    }
}

namespace VanguardApi.License.Response
{
    /// <summary>A licence as the server issues it.</summary>
    public class LicenseInfo
    {
        public string Username { get; set; }
        public string Key { get; set; }
        public DateTime Expiration { get; set; }
    }
}

namespace VanguardApi.Http
{
    public class HttpTimeouts
    {
    }
}
