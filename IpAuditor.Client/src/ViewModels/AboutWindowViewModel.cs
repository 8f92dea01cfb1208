using IpAuditor.Client.Services;
using IpAuditor.Client.Types;
using Prism.Mvvm;
using Prism.Unity;
using System.Windows.Input;

namespace IpAuditor.Client.ViewModels
{
    /// <summary>
    /// Holds the state bound by the about window: commands for purchase, extension, site, support
    /// and update checks, plus the licence expiry text, a success message with its flag, and the
    /// version text.
    /// </summary>
    public class AboutWindowViewModel : BindableBase
    {
        public ICommand PurchaseKeyCommand { get; }
        public ICommand ExtendCommand { get; }
        public ICommand SiteCommand { get; }
        public ICommand SupportCommand { get; }

        public ICommand CheckUpdatesCommand { get; }
        /// <summary>
        /// These are auto-properties, so setting them raises no PropertyChanged despite the
        /// BindableBase base.
        /// </summary>
        public string LicenseExpirationString { get; set; }
        public string SuccessMessage { get; set; }
        public bool HasSuccessMessage { get; set; }
        public string Version { get; set; }
    }
}
