// Stand-in for the update side of the maker's server, which can't be had here:
// it knows no version newer than the running one, so there is never anything to download.
using System;

namespace VanguardApi
{
    public static class UpdateHelper
    {
        public static Version GetLatestVersion(Version running) => running;

        /// <summary>Fetches the newer version's installer; false, with no file, when there is none.</summary>
        public static bool Download(out string installerPath)
        {
            installerPath = null;
            return false;
        }
    }
}
