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
            var b = this.FindControl<Button>("OkButton");
            // The window closes only after the download work has finished.
            b.Click += async (_, _) => 
            {
                var task = Simulate(b);
                await task;
                Close();
            };
        }
        async System.Threading.Tasks.Task Simulate(Button button)
        {
            Action action = () =>
            {
                _ = UpdateHelper.Download(out _);
            };

            // Guards against a second click while a download is already running.
            if (!button.IsEnabled)
                return;

            button.IsEnabled = false;
            // The download runs on a worker thread so the UI stays responsive; the button comes
            // back once it returns.
            await System.Threading.Tasks.Task.Factory.StartNew(action);
            button.IsEnabled = true;
        }

        private void InitializeComponent() => AvaloniaXamlLoader.Load(this);
    }
}
