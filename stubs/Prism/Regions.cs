// Stand-in for Prism's region navigation (Prism.Regions): a ContentControl marked with
// RegionManager.RegionName shows the view that was registered for navigation under the name asked for.
using System.Collections.Generic;
using Avalonia;
using Avalonia.Controls;
using Unity;

namespace Prism.Regions
{
    public interface IRegionManager
    {
        void RequestNavigate(string regionName, string source);
    }

    public class RegionManager : IRegionManager
    {
        public static readonly AttachedProperty<string> RegionNameProperty =
            AvaloniaProperty.RegisterAttached<RegionManager, ContentControl, string>("RegionName");

        private static readonly Dictionary<string, ContentControl> Regions = new();

        private readonly IUnityContainer _container;

        static RegionManager()
        {
            RegionNameProperty.Changed.AddClassHandler<ContentControl>((control, e) => Regions[(string)e.NewValue] = control);
        }

        public RegionManager(IUnityContainer container)
        {
            _container = container;
        }

        public static string GetRegionName(ContentControl control) => control.GetValue(RegionNameProperty);

        public static void SetRegionName(ContentControl control, string value) => control.SetValue(RegionNameProperty, value);

        public void RequestNavigate(string regionName, string source)
        {
            // Resolves a fresh view on each call and calls no navigation hooks; Prism may reuse a
            // view already in the region and calls INavigationAware methods.
            Regions[regionName].Content = _container.Resolve<object>(source);
        }
    }
}
