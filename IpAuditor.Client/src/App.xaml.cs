/*
 * Starts the Prism application on the Unity container. RegisterTypes registers the shared
 * services, then reads the stored licence settings to set the language and proxy, and makes sure
 * the local database tables exist. OnInitialized shows the main window and runs the update check
 * when no proxy is set. If the licence is missing or expired, it opens the licence dialog. After
 * that it registers the two navigation views and sends the main region to the mode kept in
 * ApplicationState.
 */
using System;
using Prism.Unity;
using IpAuditor.Client.Views;
using Prism.Ioc;
using IpAuditor.Client.Services;
using IpAuditor.Client.Resources;
using Avalonia.Markup.Xaml;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using IpAuditor.Data.Repository;
using IpAuditor.Client.Services.Repositories;
using Unity;
using Avalonia;
using Avalonia.Platform;
using IpAuditor.Client.Types;
using HardwareHelper;
using IpAuditor.Client.Services.Navigation;
using Prism.Regions;

namespace IpAuditor.Client
{
    public class App : PrismApplication
    {
        /// <summary>
        /// The texts of the language that TranslationService set.
        /// </summary>
        public static Locale Locale { get; set; }

        #region Overrides

        public override void Initialize()
        {
            AvaloniaXamlLoader.Load(this);
        }


        /// <summary>
        /// The registrations come first because this same method already resolves LicenseManager,
        /// TranslationService and VanguardHandler. It needs them to apply the stored language and
        /// proxy before any view is created.
        /// </summary>
        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterSingleton<LicenseManager>();
            containerRegistry.RegisterSingleton<VanguardHandler>();
            containerRegistry.RegisterSingleton<ApplicationState>();
            containerRegistry.RegisterSingleton<IRestClientService, RestClientService>();
            // These two use Register rather than RegisterSingleton, so each resolve of IPdfService
            // or IHardwareIdentity yields a new instance.
            containerRegistry.Register<IPdfService, PdfService>();
            containerRegistry.Register<IHardwareIdentity, HardwareIdentity>();
            var licenseManager = Container.Resolve<LicenseManager>();
            var (username, key) = licenseManager.GetLicenseData();
            var settings = licenseManager.GetSettings(username);
            var translationService = Container.Resolve<TranslationService>();
            translationService.SetLanguage(settings.Language);
            Container.Resolve<VanguardHandler>().Proxy = settings.Proxy;
            // Tables are created here, before the main window exists, so views opened later find
            // them in place.
            DataBaseService.CreateTablesIfNotExist();
            ReportGridSettingsRepository.CreateTableIfNotExists();
            // The client is told whether a proxy is configured.
            Container.Resolve<IRestClientService>().SetProxy(settings.Proxy is not null);

        }
        /// <summary>
        /// No shell is returned; the main window is instead set on the desktop lifetime in
        /// OnInitialized.
        /// </summary>
        protected override AvaloniaObject CreateShell()
        {
            return null;
        }

        /// <summary>
        /// This is async void, so each await hands control back to the caller. The steps below
        /// still run in order, each one only after the update check and the licence dialog
        /// complete.
        /// </summary>
        protected override async void OnInitialized()
        {
            // The main window is shown first, so that the licence dialog has it as its owner.
            var desktop = ApplicationLifetime as IClassicDesktopStyleApplicationLifetime;
            // Program starts the classic desktop lifetime, which is the type this cast expects.
            desktop.MainWindow = Container.Resolve<MainWindow>();
            desktop.MainWindow.Show();
            var licenseManager = Container.Resolve<LicenseManager>();
            var (username, key) = licenseManager.GetLicenseData();
            var settings = licenseManager.GetSettings(username);
            // The update check runs only when the settings hold no proxy.
            if (settings.Proxy is null)
            {
                var updateStatus = await Container.Resolve<ApplicationUpdateService>().CheckAndUpdate();

                // Only Applied changes the flow: Environment.Exit ends the process with code 0, so
                // nothing below runs. Skip, NewVersionRejected and Error all continue to the
                // licence check.
                switch (updateStatus)
                {
                    case UpdateStatus.Skip:
                        break;
                    case UpdateStatus.Applied:
                        Environment.Exit(0);
                        break;
                    case UpdateStatus.NewVersionRejected:
                        break;
                    case UpdateStatus.Error:
                        break;
                }
            }

            // A missing licence and an expiration earlier than the local time both open the same
            // modal dialog over the main window. Startup continues once it closes, whatever the
            // result.
            if (!Container.Resolve<LicenseManager>().LicenseExists)
            {
                var window = new LicenseExtendWindow();
                await window.ShowDialog(desktop.MainWindow);
            }
            else if (Container.Resolve<LicenseManager>().GetLicenseExpiration() < DateTime.Now)
            {
                var window = new LicenseExtendWindow();
                await window.ShowDialog(desktop.MainWindow);
            }
            
            // The two views are registered only here, after the licence step, by casting the
            // container to IContainerRegistry. The navigation below needs these names to exist.
            var containerRegistry = (IContainerRegistry)Container;
            containerRegistry.RegisterForNavigation<Beginner>("beginner");
            containerRegistry.RegisterForNavigation<ExpertMode>("expert");

            // after registered
            base.OnInitialized();
            // Any mode other than Expert leads to the beginner view.
            var mode = Container.Resolve<ApplicationState>().Mode == ApplicationMode.Expert ? "expert" : "beginner";
            Container.Resolve<IRegionManager>().RequestNavigate(Constant.MainRegion, mode);
        }
        #endregion
    }
}
