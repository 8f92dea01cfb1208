/*
 * Default report icon file name, plus the folder and file extension for flag images.
 */
namespace IpAuditor.Client.Constants
{
    public static class AssetName
    {
        public const string DefaultReportItemIcon = "default.png";
        public const string FlagDirectory = "/Assets/Flag";
        public const string FlagExt = ".png";
    }
}
