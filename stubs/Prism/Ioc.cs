// Stand-in for Prism's container abstractions (Prism.Ioc) over the served Unity container.
using Unity;

namespace Prism.Ioc
{
    public interface IContainerProvider
    {
        T Resolve<T>();
    }

    public interface IContainerRegistry
    {
        void Register<TFrom, TTo>() where TTo : TFrom;
        void RegisterSingleton<T>();
        void RegisterSingleton<TFrom, TTo>() where TTo : TFrom;
        /// <summary>Registers a view that region navigation shows under the given name.</summary>
        void RegisterForNavigation<TView>(string name);
    }

    public static class ContainerLocator
    {
        /// <summary>
        /// Settable here, unlike Prism, where Container is read-only and is set through
        /// ContainerLocator.SetContainerExtension.
        /// </summary>
        public static IContainerProvider Container { get; set; }
    }

    public class UnityContainerExtension : IContainerProvider, IContainerRegistry
    {
        public IUnityContainer Instance { get; } = new UnityContainer();

        public T Resolve<T>() => Instance.Resolve<T>();

        public void Register<TFrom, TTo>() where TTo : TFrom => Instance.RegisterType<TFrom, TTo>();

        public void RegisterSingleton<T>() => Instance.RegisterSingleton<T>();

        public void RegisterSingleton<TFrom, TTo>() where TTo : TFrom => Instance.RegisterSingleton<TFrom, TTo>();

        public void RegisterForNavigation<TView>(string name) => Instance.RegisterType<object, TView>(name);
    }
}
