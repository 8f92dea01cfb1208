/*
 * License extension window. Its OK button disables itself and calls RegisterHelper.Create on a
 * worker task with the selected broker type and a callback, then re-enables and closes the window.
 * The callback maps the reported status to an error, success or plain message box.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using System;

namespace IpAuditor.Client.Views
{
    public partial class LicenseExtendWindow : Window
    {
        public LicenseExtendWindow()
        {
            this.InitializeComponent();

            var button = this.FindControl<Button>("OkButton");
            button.Click += async (_, _) =>
            {
                await RunWithButtonDisabled(button);
                this.Close();
            };
        }

        private async System.Threading.Tasks.Task RunWithButtonDisabled(Button button)
        {
            Action action = () =>
            {
                _ = Services.RegisterHelper.Create(Client.SelectedBrokerType, async (status, result) =>
                {
                    // Statuses other than these four, such as Skip or Error, reach default and
                    // show nothing.
                    switch (status)
                    {
                        default: break;
                        case Types.UpdateStatus.Failed:
                            Helper.DialogHelper.ErrorMessageBox(result);
                            break;
                        case Types.UpdateStatus.Success:
                            await Helper.DialogHelper.SuccessMessageBox(App.Locale.SetLicenseSuccess);
                            break;
                        case Types.UpdateStatus.NotAvailable:
                            Helper.DialogHelper.MessageBox(result);
                            break;
                        case Types.UpdateStatus.Cancelled:
                            Helper.DialogHelper.MessageBox(result);
                            break;
                    }
                });
            };
            // Re-entry guard: clicks while the button is disabled start no second request.
            if (!button.IsEnabled) return;

            button.IsEnabled = false;
            // The await ends when the action returns; Create's return value is discarded, so the
            // callback may run later.
            await System.Threading.Tasks.Task.Factory.StartNew(action);
            button.IsEnabled = true;
        }

        private void InitializeComponent() => AvaloniaXamlLoader.Load(this);
    }
}
