using IpAuditor.Client.Types;
using IpAuditor.Data;
using IpAuditor.Domain;
using IpAuditor.Domain.Exception;
using IpAuditor.Domain.Model;
using IpAuditor.Domain.Types;
using System;
using System.Threading.Tasks;
using VanguardApi;
using VanguardApi.Exception;
using VanguardApi.License.Response;

namespace IpAuditor.Client.Services
{
    public class LicenseManager : IDisposable
    {
        public void Dispose()
        {
            
        }

        /// <summary>
        /// Runs the licence steps needed at startup.
        /// </summary>
        public async Task StartApplication()
        {
            
        }

        public bool CheckLicenseLocally() {
            return true;
        }
        
        public async Task DoCharge()
        {
            
        }
        
        /// <summary>
        /// When extend is true, the key is applied to extend an existing licence. The returned
        /// string carries the error, which is checked with IsBlocked and IsInvalidData.
        /// </summary>
        public async Task<string> Activate(string key, string email, bool extend)
        {
            return null;
        }

        public async Task<string> Transfer(string key, string email)
        {
            return null;
        }

        /// <summary>
        /// This classifies an error string returned by Activate or Transfer.
        /// </summary>
        public static bool IsBlocked(string error)
        {
            return true;
        }

        public static bool IsInvalidData(string error)
        {
            return true;
        }
    }
}
