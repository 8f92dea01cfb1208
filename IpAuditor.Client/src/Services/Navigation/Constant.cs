/*
 * Name string of the main navigation region, shared as a constant.
 */
namespace IpAuditor.Client.Services.Navigation
{
    internal static class Constant
    {
        public const string MainRegion = "MainRegion";
    }
}
