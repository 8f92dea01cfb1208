/*
 * Holds the WebRTC view's state: loading, frozen UI, the detected IP and whether one exists. It
 * also holds commands to set or reset WebRTC and to fetch this machine's IP, and keeps an
 * ErrorService reference.
 */
using IpAuditor.Client.Services;
using Prism.Mvvm;
using System.Windows.Input;
using VanguardApi.Exception;
using Prism.Ioc;

namespace IpAuditor.Client.ViewModels
{
    public class WebRtcViewModel : BindableBase
    {
        private readonly ErrorService _errorService;

        public bool Loading { get; set; }
        public bool FreezeUi { get; set; }
        public bool IpExists { get; set; }
        public string Ip { get; set; }

        public ICommand SetWebRtcCommand { get; }
        public ICommand ResetWebRtcCommand { get; }
        public ICommand MyIpCommand { get; }
    }
}
