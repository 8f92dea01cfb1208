using System;
using System.Threading.Tasks;
using IpAuditor.Client.Types;
using Prism.Ioc;

namespace IpAuditor.Client.Services
{
    /// <summary>
    /// Registers this device for a broker with the licence server.
    /// </summary>
    public static class RegisterHelper
    {
        /// <summary>
        /// Registers for the given broker and hands the status and the server's text to the callback.
        /// </summary>
        public static async Task Create(string broker, Func<UpdateStatus, string, Task> callback)
        {
            var result = Register(broker, out var status);
            await callback(status, result);
        }

        /// <summary>
        /// Registers for Client.BrokerType; returns the server's text.
        /// </summary>
        public static string Create(out UpdateStatus status)
        {
            return Register(Client.BrokerType, out status);
        }

        private static string Register(string broker, out UpdateStatus status)
        {
            var error = ContainerLocator.Container.Resolve<LicenseManager>().Register(broker);
            status = error is null ? UpdateStatus.Success : UpdateStatus.Failed;
            Client.IsRegistered |= error is null;
            return error;
        }
    }
}
