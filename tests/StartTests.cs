/*
 * Tests the real startup: the licence dialog, the database it creates, and how settings and
 * licence files shape it. They run in the shared headless session from TestApp, one test at a
 * time. Tests that need a file write it into the app folder and rerun
 * OnFrameworkInitializationCompleted so startup reads it. A finally block then deletes the file,
 * so later tests see no licence or settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.VisualTree;
using IpAuditor.Client;
using IpAuditor.Client.Helper;
using IpAuditor.Client.Services;
using IpAuditor.Client.Views;
using Microsoft.Data.Sqlite;
using Prism.Ioc;
using VanguardApi.License.Response;
using Xunit;

namespace IpAuditor.Tests
{
    public class StartTests
    {
        private static App App => (App)Avalonia.Application.Current;

        /// <summary>
        /// Waits until a visible licence window is owned by the main window, then returns it. Until
        /// fails the test if none appears in about five seconds.
        /// </summary>
        private static async Task<LicenseExtendWindow> LicenceDialog()
        {
            await TestApp.Until(() => TestApp.OpenWindow<LicenseExtendWindow>() is { IsVisible: true });
            return TestApp.OpenWindow<LicenseExtendWindow>();
        }

        [AvaloniaFact]
        public async Task NewMachineShowsTheLicenceDialogOverTheMainWindowThenTheBeginnerView()
        {
            // With no licence file in the app folder, startup opens the dialog over a visible main
            // window.
            var dialog = await LicenceDialog();
            Assert.Same(TestApp.Desktop.MainWindow, dialog.Owner);
            Assert.True(TestApp.Desktop.MainWindow.IsVisible);

            using (var connection = new SqliteConnection($"Data Source={Path.Combine(DirectoryHelper.AppDir, "reports.db")}"))
            {
                connection.Open();
                var command = connection.CreateCommand();
                // group_concat joins all table names into one comma-separated string, and the
                // checks below look for each name inside it.
                command.CommandText = "SELECT group_concat(name) FROM sqlite_master WHERE type = 'table'";
                var tables = (string)command.ExecuteScalar();
                Assert.Contains("IpReport", tables);
                Assert.Contains("ReportGridSettings", tables);
            }

            // The main window is captured before the dialog closes.
            var mainWindow = TestApp.Desktop.MainWindow;
            dialog.Close();
            // Closing the dialog puts a Beginner view into one of the main window's content
            // controls.
            await TestApp.Until(() => mainWindow.GetVisualDescendants().OfType<ContentControl>().Any(c => c.Content is Beginner));
        }

        [AvaloniaFact]
        public async Task ExpiredLicenceShowsTheLicenceDialog()
        {
            // The folder is created first so the write cannot fail on a missing directory.
            Directory.CreateDirectory(DirectoryHelper.AppDir);
            // The licence expired a day ago.
            var license = new LicenseInfo { Username = "user", Key = "key", Expiration = DateTime.Now.AddDays(-1) };
            File.WriteAllText(Path.Combine(DirectoryHelper.AppDir, "license.json"), JsonSerializer.Serialize(license));
            try
            {
                App.OnFrameworkInitializationCompleted();
                // The file was found, yet the dialog still opens, because the licence is expired.
                Assert.True(ContainerLocator.Container.Resolve<LicenseManager>().LicenseExists);
                var dialog = await LicenceDialog();
                Assert.Same(TestApp.Desktop.MainWindow, dialog.Owner);
                dialog.Close();
            }
            finally
            {
                File.Delete(Path.Combine(DirectoryHelper.AppDir, "license.json"));
            }
        }

        [AvaloniaFact]
        public async Task ProxyInTheSettingsIsHandedToTheRestClient()
        {
            var settings = Path.Combine(DirectoryHelper.AppDir, "settings.json");
            // Rerunning startup with this settings file must pass the proxy on to the REST client.
            File.WriteAllText(settings, "{\"Proxy\": \"http://127.0.0.1:3128\"}");
            try
            {
                App.OnFrameworkInitializationCompleted();
                // The cast to the concrete service exposes UseProxy.
                var restClient = (RestClientService)ContainerLocator.Container.Resolve<IRestClientService>();
                Assert.True(restClient.UseProxy);
                // The Vanguard handler receives the same proxy URL, unchanged.
                Assert.Equal("http://127.0.0.1:3128", ContainerLocator.Container.Resolve<VanguardHandler>().Proxy);
                (await LicenceDialog()).Close();
            }
            finally
            {
                File.Delete(settings);
            }
        }
    }
}
