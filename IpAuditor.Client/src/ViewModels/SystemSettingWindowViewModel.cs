/*
 * Holds which system changes to apply (time zone, language, WebRTC), whether applying is currently
 * allowed, and the apply command.
 */
using IpAuditor.Client.Services;
using System.Windows.Input;
using Prism.Mvvm;

namespace IpAuditor.Client.ViewModels
{
    public class SystemSettingWindowViewModel : BindableBase
    {
        public bool ChangeTimeZone { get; set; }
        public bool AddLanguage { get; set; }
        public bool ChangeWebRtc { get; set; }
        public bool CanApply { get; }

        public ICommand ApplyCommand { get; }
    }
}
