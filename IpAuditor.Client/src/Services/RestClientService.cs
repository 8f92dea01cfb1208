/*
 * Records whether a proxy was asked for; SetProxy only stores the flag, and UseProxy reads it
 * back.
 */
namespace IpAuditor.Client.Services
{
    public interface IRestClientService
    {
        void SetProxy(bool useProxy);
    }

    public class RestClientService : IRestClientService
    {
        public bool UseProxy { get; private set; }

        public void SetProxy(bool useProxy)
        {
            UseProxy = useProxy;
        }
    }
}
