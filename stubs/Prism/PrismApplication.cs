// Stand-in for Prism's Avalonia application (Prism.Unity), which no registry serves for Avalonia 11.
// On framework start it makes the Unity container, then runs RegisterTypes, CreateShell and OnInitialized.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Prism.Ioc;
using Prism.Regions;
using Unity;

namespace Prism.Unity
{
    public abstract class PrismApplication : Application
    {
        public IContainerProvider Container { get; private set; }

        public override void OnFrameworkInitializationCompleted()
        {
            var container = new UnityContainerExtension();
            Container = ContainerLocator.Container = container;
            container.Instance.RegisterSingleton<IRegionManager, RegionManager>();
            RegisterTypes(container);
            if (CreateShell() is Window shell && ApplicationLifetime is IClassicDesktopStyleApplicationLifetime desktop)
                desktop.MainWindow = shell;
            OnInitialized();
            base.OnFrameworkInitializationCompleted();
        }

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected abstract AvaloniaObject CreateShell();

        protected virtual void OnInitialized()
        {
        }
    }
}
