/*
 * About window whose OK button runs UpdateHelper.Download on a worker task, keeps the button
 * disabled meanwhile, then closes the window.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using System;
using VanguardApi;

namespace IpAuditor.Client.Views
{
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();
            var button = this.FindControl<Button>("OkButton");
            button.Click += async (_, _) => 
            {
                await RunWithButtonDisabled(button);
                Close();
            };
        }
        async System.Threading.Tasks.Task RunWithButtonDisabled(Button button)
        {
            Action action = () =>
            {
                _ = UpdateHelper.Download(out _);
            };

            // A click while the button is disabled returns at once without starting another
            // download.
            if (!button.IsEnabled)
                return;

            button.IsEnabled = false;
            // StartNew runs the action off the UI thread; Download's result and out value are
            // discarded.
            await System.Threading.Tasks.Task.Factory.StartNew(action);
            button.IsEnabled = true;
        }

        private void InitializeComponent() => AvaloniaXamlLoader.Load(this);
    }
}
