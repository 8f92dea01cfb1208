/*
 * License window bound to a LicenseWindowViewModel resolved from the Prism container. Its OK
 * button disables itself, then on a worker task disables the UI, copies the selected broker type
 * into Client.BrokerType and calls RegisterHelper.Create. The returned status picks a dialog and
 * how far the UI is enabled again before the window closes.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using System;
using IpAuditor.Client.Types;
using IpAuditor.Client.ViewModels;
using Prism.Ioc;

namespace IpAuditor.Client.Views
{
    public partial class LicenseWindow : Window
    {
        public LicenseWindow()
        {
            this.InitializeComponent();
            DataContext = ContainerLocator.Container.Resolve<LicenseWindowViewModel>();

            var button = this.FindControl<Button>("OkButton");
            button.Click += async (_, _) =>
            {
                await RunWithButtonDisabled(button);
                this.Close();
            };
        }

        private async System.Threading.Tasks.Task RunWithButtonDisabled(Button button)
        {
            var action = new Action(() =>
           {
               // The UI is disabled first. Success enables it, NotAvailable calls EnableUi with
               // its default argument, and Cancelled enables it only when the client is
               // registered. Failed and other statuses make no EnableUi call here.
               Helper.DialogHelper.EnableUi(false);
               Client.BrokerType = Client.SelectedBrokerType;

               var result = Services.RegisterHelper.Create(out var status);

               switch (status)
               {
                   default: break;
                   case UpdateStatus.Failed:
                       Helper.DialogHelper.ErrorMessageBox(result);
                       break;
                   case UpdateStatus.Success:
                       Helper.DialogHelper.EnableUi(true);
                       // The success box is not awaited, so the action returns without waiting for
                       // it.
                       _ = Helper.DialogHelper.SuccessMessageBox(App.Locale.SetLicenseSuccess);
                       break;
                   case UpdateStatus.NotAvailable:
                       Helper.DialogHelper.EnableUi();
                       Helper.DialogHelper.MessageBox(result);
                       break;
                   case UpdateStatus.Cancelled:
                       Helper.DialogHelper.EnableUi(Client.IsRegistered);
                       Helper.DialogHelper.MessageBox(result);
                       break;
               }
           });

            if (!button.IsEnabled)
                return;

            button.IsEnabled = false;
            await System.Threading.Tasks.Task.Factory.StartNew(action);
            button.IsEnabled = true;
        }

        private void InitializeComponent() => AvaloniaXamlLoader.Load(this);
    }
}
