// Stand-in for Prism.Ioc (Prism 7.2): the container abstraction and its registration helpers.
// Real work: RegisterForNavigation/RegisterDialog fill the page and dialog name registries that the
// navigation and dialog services use, and pair views with view models for ViewModelLocator.
using System;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services.Dialogs;

namespace Prism.Ioc
{
    /// <summary>Resolves services.</summary>
    public interface IContainerProvider
    {
        object Resolve(Type type);

        object Resolve(Type type, string name);

        /// <summary>Resolves <paramref name="type"/>, using the given instances for any dependency of those types.</summary>
        object Resolve(Type type, params (Type Type, object Instance)[] parameters);
    }

    /// <summary>Registers services.</summary>
    public interface IContainerRegistry
    {
        IContainerRegistry RegisterInstance(Type type, object instance);

        IContainerRegistry RegisterSingleton(Type from, Type to);

        IContainerRegistry Register(Type from, Type to);

        IContainerRegistry Register(Type from, Type to, string name);

        bool IsRegistered(Type type);
    }

    /// <summary>A container that both registers and resolves.</summary>
    public interface IContainerExtension : IContainerProvider, IContainerRegistry
    {
    }

    public static class ContainerProviderExtensions
    {
        public static T Resolve<T>(this IContainerProvider provider)
        {
            return (T)provider.Resolve(typeof(T));
        }
    }

    public static class ContainerRegistryExtensions
    {
        public static IContainerRegistry Register<TFrom, TTo>(this IContainerRegistry registry) where TTo : TFrom
        {
            return registry.Register(typeof(TFrom), typeof(TTo));
        }

        public static IContainerRegistry Register<T>(this IContainerRegistry registry)
        {
            return registry.Register(typeof(T), typeof(T));
        }

        public static IContainerRegistry RegisterSingleton<TFrom, TTo>(this IContainerRegistry registry) where TTo : TFrom
        {
            return registry.RegisterSingleton(typeof(TFrom), typeof(TTo));
        }

        public static IContainerRegistry RegisterSingleton<T>(this IContainerRegistry registry)
        {
            return registry.RegisterSingleton(typeof(T), typeof(T));
        }

        public static IContainerRegistry RegisterInstance<T>(this IContainerRegistry registry, T instance)
        {
            return registry.RegisterInstance(typeof(T), instance);
        }

        public static bool IsRegistered<T>(this IContainerRegistry registry)
        {
            return registry.IsRegistered(typeof(T));
        }

        /// <summary>Registers a page under <paramref name="name"/> (default: the type's name).</summary>
        public static IContainerRegistry RegisterForNavigation<TView>(this IContainerRegistry registry, string name = null)
        {
            return registry.RegisterForNavigation(typeof(TView), null, name);
        }

        /// <summary>Registers a page under <paramref name="name"/> and pairs it with its view model.</summary>
        public static IContainerRegistry RegisterForNavigation<TView, TViewModel>(this IContainerRegistry registry, string name = null)
        {
            return registry.RegisterForNavigation(typeof(TView), typeof(TViewModel), name);
        }

        /// <summary>Registers a dialog view (a Xamarin.Forms View) and its IDialogAware view model.</summary>
        public static IContainerRegistry RegisterDialog<TView, TViewModel>(this IContainerRegistry registry, string name = null)
            where TViewModel : IDialogAware
        {
            name = string.IsNullOrEmpty(name) ? typeof(TView).Name : name;
            registry.Register(typeof(object), typeof(TView), name);
            DialogService.Registry[name] = typeof(TView);
            ViewModelLocationProvider.Register(typeof(TView), typeof(TViewModel));
            return registry;
        }

        static IContainerRegistry RegisterForNavigation(this IContainerRegistry registry, Type view, Type viewModel, string name)
        {
            name = string.IsNullOrEmpty(name) ? view.Name : name;
            registry.Register(typeof(object), view, name);
            PageNavigationRegistry.Register(name, view);
            if (viewModel != null)
            {
                ViewModelLocationProvider.Register(view, viewModel);
            }
            return registry;
        }
    }
}
