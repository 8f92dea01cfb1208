using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Headless;
using Avalonia.Threading;
using IpAuditor.Client;
using IpAuditor.Client.Views;
using Xunit;

[assembly: AvaloniaTestApplication(typeof(IpAuditor.Tests.TestApp))]
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IpAuditor.Tests
{
    /// <summary>
    /// Starts the real App headless, under a desktop lifetime, with a fresh application data folder.
    /// </summary>
    public static class TestApp
    {
        public static readonly string AppData = Directory.CreateTempSubdirectory().FullName;

        public static IClassicDesktopStyleApplicationLifetime Desktop =>
            (IClassicDesktopStyleApplicationLifetime)Application.Current.ApplicationLifetime;

        public static AppBuilder BuildAvaloniaApp()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", AppData);
            return AppBuilder.Configure<DesktopApp>().UseHeadless(new AvaloniaHeadlessPlatformOptions());
        }

        /// <summary>
        /// The program's App under the desktop lifetime that Program gives it.
        /// </summary>
        private class DesktopApp : App
        {
            public override void RegisterServices()
            {
                ApplicationLifetime = new ClassicDesktopStyleApplicationLifetime { ShutdownMode = ShutdownMode.OnExplicitShutdown };
                base.RegisterServices();
            }

            /// <summary>
            /// Lets startup run on until the licence dialog opens, so that the update check's answer
            /// from its worker thread never reaches the UI thread while the session tears a finished
            /// test down.
            /// </summary>
            public override void OnFrameworkInitializationCompleted()
            {
                base.OnFrameworkInitializationCompleted();
                SpinWait.SpinUntil(() =>
                {
                    Dispatcher.UIThread.RunJobs();
                    return OpenWindow<LicenseExtendWindow>() is not null;
                }, 5000);
            }
        }

        /// <summary>
        /// The last window of the type shown over the main window.
        /// </summary>
        public static T OpenWindow<T>() where T : Window => Desktop.MainWindow?.OwnedWindows.OfType<T>().LastOrDefault();

        /// <summary>
        /// Lets the UI thread and the workers run until the condition holds, at most five seconds.
        /// </summary>
        public static async Task Until(Func<bool> condition)
        {
            for (var i = 0; i < 250 && !condition(); i++)
            {
                Dispatcher.UIThread.RunJobs();
                await Task.Delay(20);
            }
            Assert.True(condition());
        }
    }
}
