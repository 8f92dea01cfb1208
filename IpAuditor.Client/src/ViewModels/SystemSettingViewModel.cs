/*
 * Tracks the loading and completion flags while system settings are applied, with commands to
 * apply the changes and to finish.
 */
using IpAuditor.Client.Services;
using IpAuditor.Client.Views;
using System.Windows.Input;
using Prism.Mvvm;

namespace IpAuditor.Client.ViewModels
{
    public class SystemSettingViewModel : BindableBase
    {
        public bool Loading { get; set; }
        public bool Completed { get; set; }

        public ICommand ApplyCommand { get; }
        public ICommand FinishCommand { get; }
    }
}
