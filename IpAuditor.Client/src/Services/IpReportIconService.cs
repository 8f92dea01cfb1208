/*
 * Maps a report icon id to the path of its image.
 */
namespace IpAuditor.Client.Services
{
    public class IpReportIconService
    {
        public string MapIconIdToIconPath(string iconId)
        {
            return null;
        }
    }
}
