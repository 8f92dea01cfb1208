/*
 * Drives the licence window. ActivateCommand runs OnActivate, which chooses the new-licence or the
 * transfer path from the flags. Ask then checks the e-mail and calls LicenseManager. It maps the
 * returned error string onto the flags and the message the view binds to, and raises Activated on
 * success.
 */
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Net.Mail;
using System.Threading.Tasks;
using System.Windows.Input;
using IpAuditor.Client.Services;

namespace IpAuditor.Client.ViewModels
{
    public partial class LicenseWindowViewModel : BindableBase
    {
        private readonly LicenseManager _licenseManager;

        public LicenseWindowViewModel(LicenseManager licenseManager)
        {
            _licenseManager = licenseManager;
            ActivateCommand = new DelegateCommand(OnActivate);
        }

        public bool IsNewLicense { get; set; }
        public string IncorrectMailMsg { get; set; }
        public bool IncorrectKey { get; set; }
        public string ButtonText { get; set; }
        public bool IsTransfer { get; set; }
        public bool IsExpired { get; set; }
        
        public string NewLicenseActivationKey { get; set; }
        public string NewLicenseEmail { get; set; }
        
        public string TransferActivationKey { get; set; }
        public string TransferEmail { get; set; }

        public string Error { get; set; }
        public bool HasError { get; set; }
        public bool FreezeUi { get; set; }

        public ICommand PurchaseKeyCommand { get; }
        public ICommand ActivateCommand { get; }

        public event Action Activated;
        
        /// <summary>
        /// The flags are checked in order, so IsNewLicense wins when several are set. An expired
        /// licence reuses the transfer key and e-mail, and with no flag set nothing happens. Any
        /// exception from the request stops here and only sets Error.
        /// </summary>
        private async void OnActivate()
        {
            try
            {
                if (IsNewLicense)
                {
                    await OnNewLicense();
                }
                else if (IsTransfer)
                {
                    await OnTransfer();
                }
                else if (IsExpired)
                {
                    await OnTransfer();
                }
            }
            catch
            {
                Error = "Error occured. Please, try again.";
            }
        }

        private Task OnNewLicense()
        {
            return Ask(NewLicenseEmail, () => _licenseManager.Activate(NewLicenseActivationKey, NewLicenseEmail, false));
        }

        private Task OnTransfer()
        {
            return Ask(TransferEmail, () => _licenseManager.Transfer(TransferActivationKey, TransferEmail));
        }

        /// <summary>
        /// Asks the licence server only with a well-formed e-mail, and shows what it answered.
        /// </summary>
        private async Task Ask(string email, Func<Task<string>> request)
        {
            // When the address is rejected, only this message changes; HasError, Error and
            // IncorrectKey keep their earlier values.
            IncorrectMailMsg = MailAddress.TryCreate(email, out _) ? null : "Please enter a valid e-mail address.";
            if (IncorrectMailMsg is null)
            {
                var error = await request();
                // For example, "Invalid key" sets HasError and IncorrectKey and shows the text as
                // it is. "User blocked" shows the fixed blocked message. A null error clears Error
                // and raises Activated.
                HasError = error is not null;
                IncorrectKey = LicenseManager.IsInvalidData(error);
                Error = LicenseManager.IsBlocked(error) ? "This account is blocked." : error;
                if (!HasError)
                    Activated?.Invoke();
            }
            // These properties have plain setters that notify nothing. This one notification, sent
            // on both branches, is what refreshes the view, including the e-mail message.
            RaisePropertyChanged(string.Empty);
        }
    }
}
