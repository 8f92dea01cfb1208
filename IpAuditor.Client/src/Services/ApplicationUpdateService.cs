using System.Threading.Tasks;
using IpAuditor.Client.Types;
using VanguardApi;

namespace IpAuditor.Client.Services
{
    public class ApplicationUpdateService
    {
        /// <summary>
        /// Asks the update server for a newer version and downloads it; Skip when there is none.
        /// </summary>
        public Task<UpdateStatus> CheckAndUpdate()
        {
            return Task.Run(() =>
            {
                try
                {
                    var running = typeof(App).Assembly.GetName().Version;
                    if (UpdateHelper.GetLatestVersion(running) <= running)
                        return UpdateStatus.Skip;
                    return UpdateHelper.Download(out _) ? UpdateStatus.Applied : UpdateStatus.Error;
                }
                catch
                {
                    return UpdateStatus.Error;
                }
            });
        }
    }
}
