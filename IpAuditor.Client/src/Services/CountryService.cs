/*
 * Builds a flag image path by placing the country code between the flag directory and the flag
 * extension.
 */
using IpAuditor.Client.Constants;

namespace IpAuditor.Client.Services
{
    public class CountryService
    {
        public string MapCountryCodeToFlagPath(string countryCode)
        {
            return AssetName.FlagDirectory + countryCode + AssetName.FlagExt;
        }
    }
}
