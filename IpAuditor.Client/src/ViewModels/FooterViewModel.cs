/*
 * Holds the footer's state: credits and days-left texts, a settings flag, the current mode flag,
 * and commands to change mode and open help, about, settings and licence extension.
 */
using IpAuditor.Client.Services;
using Prism.Mvvm;
using System.Windows.Input;
using Prism.Unity;
using VanguardApi;

namespace IpAuditor.Client.ViewModels
{
    public class FooterViewModel: BindableBase
    {
        public string Credits { get; set; }
        public string DaysLeft { get; set; }
        public bool Settings { get; set; }
        /// <summary>
        /// Get-only with no initializer, so it stays false.
        /// </summary>
        public bool ExpertMode { get; }
        public ICommand ChangeModeCommand { get; }
        public ICommand HelpCommand { get; }
        public ICommand AboutCommand { get; }
        public ICommand SettingsCommand { get; }
        public ICommand ExtendCommand { get; }
    }
}
