/*
 * Exposes the settings view's back, about and update-check commands. HasSuccessMessage is true
 * only when SuccessMessage is neither null nor empty.
 */
using IpAuditor.Client.Services;
using System.Windows.Input;
using VanguardApi.Exception;
using IpAuditor.Client.Types;
using Prism.Ioc;
using Prism.Mvvm;

namespace IpAuditor.Client.ViewModels
{
    public class SettingsViewModel : BindableBase
    {
        public ICommand BackCommand { get; }
        public ICommand AboutCommand { get; }
        public ICommand CheckUpdatesCommand { get; }

        public string SuccessMessage { get; set; }
        public bool HasSuccessMessage => !string.IsNullOrEmpty(SuccessMessage);
    }
}
