/*
 * Holds the licence extension dialog's state: the entered activation key, incorrect-key and error
 * flags with the error text, and a flag to freeze the UI. It also exposes purchase and activate
 * commands.
 */
using System.Windows.Input;
using IpAuditor.Client.Services;
using Prism.Mvvm;
using Prism.Unity;
using  IpAuditor.Client.Views;

namespace IpAuditor.Client.ViewModels
{
    public class LicenseExtendWindowViewModel : BindableBase
    {
        public ICommand PurchaseKeyCommand { get; }
        public ICommand ActivateCommand { get; }
        public bool IncorrectKey { get; set; }
        public string Error { get; set; }
        /// <summary>
        /// Both flags start false, so the dialog opens with no error shown and the UI responsive.
        /// </summary>
        public bool HasError { get; set; } = false;
        public bool FreezeUi { get; set; } = false;
        public string ActivationKey { get; set; }
    }
}
