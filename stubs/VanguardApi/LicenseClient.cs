// Stand-in for the client of the maker's licence server, which can't be had here.
// Every licence call (activate, transfer, register) is refused with an error text; no licence is issued.
using VanguardApi.License.Response;

namespace VanguardApi
{
    public class LicenseClient
    {
        public const string Refusal = "Invalid licence data: the licence server refused the request.";

        /// <param name="proxy">The proxy the calls would go through; the stand-in makes no calls.</param>
        public LicenseClient(string proxy)
        {
        }

        public string Activate(string key, string email, string deviceHash, bool extend, out LicenseInfo license)
        {
            license = null;
            return Refusal;
        }

        public string Transfer(string key, string email, string deviceHash, out LicenseInfo license)
        {
            license = null;
            return Refusal;
        }

        public string Register(string broker, string deviceHash) => Refusal;
    }
}
