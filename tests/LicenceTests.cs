/*
 * Headless tests of the licence windows and their view model, run against the licence client that
 * refuses every call. Each path therefore ends in LicenseClient.Refusal, or in an error raised
 * before the server answers. The tests use TestApp.Until to wait for windows and errors that
 * appear only after the call that triggers them has returned.
 */
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Interactivity;
using Avalonia.VisualTree;
using IpAuditor.Client.Helper;
using IpAuditor.Client.Services;
using IpAuditor.Client.ViewModels;
using IpAuditor.Client.Views;
using VanguardApi;
using Xunit;

namespace IpAuditor.Tests
{
    public class LicenceTests
    {
        /// <summary>
        /// Raises Click on the window's OkButton directly, with no pointer input or layout needed.
        /// </summary>
        private static void ClickOk(Window window) =>
            window.FindControl<Button>("OkButton").RaiseEvent(new RoutedEventArgs(Button.ClickEvent));

        private static async Task AssertRefusalShown()
        {
            // Waits for a visible ErrorWindow, then checks that its ErrorText matches the client's
            // refusal word for word.
            await TestApp.Until(() => TestApp.OpenWindow<ErrorWindow>() is { IsVisible: true });
            Assert.Equal(LicenseClient.Refusal, TestApp.OpenWindow<ErrorWindow>().FindControl<TextBlock>("ErrorText").Text);
        }

        [AvaloniaFact]
        public async Task LicenceDialogOkShowsTheRefusalAndCloses()
        {
            // The test opens no dialog itself; it waits for a LicenseExtendWindow to become
            // visible.
            await TestApp.Until(() => TestApp.OpenWindow<LicenseExtendWindow>() is { IsVisible: true });
            var dialog = TestApp.OpenWindow<LicenseExtendWindow>();

            ClickOk(dialog);

            await AssertRefusalShown();
            await TestApp.Until(() => !dialog.IsVisible);
        }

        [AvaloniaFact]
        public async Task LicenceWindowOkDisablesTheUiAndShowsTheRefusal()
        {
            var window = new LicenseWindow();
            window.Show();

            ClickOk(window);

            await AssertRefusalShown();
            // The main window is expected to still be disabled once the refusal is shown.
            Assert.False(TestApp.Desktop.MainWindow.IsEnabled);
            await TestApp.Until(() => !window.IsVisible);
        }

        [AvaloniaFact]
        public async Task RefusedActivationAndTransferShowTheServersText()
        {
            // The view model is taken from a new window's DataContext; that window is never shown.
            var viewModel = (LicenseWindowViewModel)new LicenseWindow().DataContext;
            viewModel.IsNewLicense = true;
            viewModel.NewLicenseActivationKey = "KEY-1";
            viewModel.NewLicenseEmail = "user@example.com";

            viewModel.ActivateCommand.Execute(null);
            await TestApp.Until(() => viewModel.Error is not null);
            Assert.Equal(LicenseClient.Refusal, viewModel.Error);
            Assert.True(viewModel.IncorrectKey);
            Assert.True(viewModel.HasError);

            // Error is cleared so that the next wait can end only on the transfer's own result.
            viewModel.Error = null;
            viewModel.IsNewLicense = false;
            viewModel.IsTransfer = true;
            viewModel.TransferActivationKey = "KEY-2";
            viewModel.TransferEmail = "user@example.com";
            viewModel.ActivateCommand.Execute(null);
            await TestApp.Until(() => viewModel.Error is not null);
            Assert.Equal(LicenseClient.Refusal, viewModel.Error);
        }

        [AvaloniaFact]
        public void MalformedEmailAsksNoServer()
        {
            var viewModel = (LicenseWindowViewModel)new LicenseWindow().DataContext;
            viewModel.IsNewLicense = true;
            viewModel.NewLicenseActivationKey = "KEY-1";
            viewModel.NewLicenseEmail = "not an e-mail";

            // The assertions run straight after Execute with no wait: the mail message is set and
            // Error is still null.
            viewModel.ActivateCommand.Execute(null);

            Assert.NotNull(viewModel.IncorrectMailMsg);
            Assert.Null(viewModel.Error);
        }

        [AvaloniaFact]
        public async Task FailedActivationIsCaught()
        {
            // With no hardware identity, asking for the device hash fails inside the activation.
            var viewModel = new LicenseWindowViewModel(new LicenseManager(new VanguardHandler(), null))
            {
                IsNewLicense = true,
                NewLicenseEmail = "user@example.com"
            };

            viewModel.ActivateCommand.Execute(null);

            // The catch-all text, not the server's refusal, shows that the failure was caught
            // inside the view model.
            await TestApp.Until(() => viewModel.Error is not null);
            Assert.Equal("Error occured. Please, try again.", viewModel.Error);
        }

        [AvaloniaFact]
        public async Task MessageBoxShowsItsText()
        {
            // MessageBox discards the task it starts, so the test waits for the Alert to appear.
            DialogHelper.MessageBox("Registration is not available.");

            await TestApp.Until(() => TestApp.OpenWindow<Alert>() is { IsVisible: true });
            Assert.Contains(TestApp.OpenWindow<Alert>().GetVisualDescendants().OfType<TextBlock>(),
                textBlock => textBlock.Text == "Registration is not available.");
        }

        [AvaloniaFact]
        public async Task AboutOkClosesTheWindow()
        {
            var window = new AboutWindow();
            window.Show();

            ClickOk(window);

            // The test waits for the window to be hidden rather than asserting straight after the
            // click.
            await TestApp.Until(() => !window.IsVisible);
        }
    }
}
