using System;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Threading;
using IpAuditor.Client.Views;

namespace IpAuditor.Client.Helper
{
    /// <summary>
    /// Message windows over the main window. Their work runs on the UI thread, so any thread may call them.
    /// </summary>
    public static class DialogHelper
    {
        private static Window MainWindow =>
            (Application.Current?.ApplicationLifetime as IClassicDesktopStyleApplicationLifetime)?.MainWindow;

        public static void ErrorMessageBox(string text) => _ = Show(() => new ErrorWindow { ErrorText = text });

        public static void MessageBox(string text) => _ = Show(() => new Alert { Text = text });

        public static Task SuccessMessageBox(string text) => Show(() => new Alert { Text = text });

        /// <summary>
        /// Enables or disables the main window's UI.
        /// </summary>
        public static void EnableUi(bool enable = true)
        {
            Dispatcher.UIThread.Post(() =>
            {
                if (MainWindow is { } window)
                    window.IsEnabled = enable;
            });
        }

        private static Task Show(Func<Window> create)
        {
            return Dispatcher.UIThread.InvokeAsync(() =>
            {
                var window = create();
                if (MainWindow is { IsVisible: true } owner)
                    window.Show(owner);
                else
                    window.Show();
            }).GetTask();
        }
    }
}
