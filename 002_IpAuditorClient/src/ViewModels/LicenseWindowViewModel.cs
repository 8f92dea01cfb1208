using IpAuditor.Client.ViewModels.Commands;
using Prism.Mvvm;
using System;
using System.Windows.Input;
using IpAuditor.Client.Services;
using IpAuditor.Domain.Types;

namespace IpAuditor.Client.ViewModels
{
    public partial class LicenseWindowViewModel : BindableBase
    {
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
        /// Runs from ActivateCommand. Only one branch runs per call, checked in the order new
        /// licence, transfer, expired. An expired licence takes the same path as a transfer. If
        /// none of the flags is set, nothing happens.
        /// </summary>
        private async void OnActivate()
        {
            // The method is async void, so any exception it does not catch here cannot be observed
            // by the caller.
            try
            {
                if (IsNewLicense)
                {
                    // This call is not awaited, so anything it throws after its first await will
                    // not reach this catch block.
                    OnNewLicense();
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
                // Every failure shows the same generic text, and the underlying exception is
                // discarded.
                Error = "Error occured. Please, try again.";
            }
        }
    }
}
