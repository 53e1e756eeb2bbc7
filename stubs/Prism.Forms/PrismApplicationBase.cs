// Stand-in for Prism.PrismApplicationBase and Prism.IPlatformInitializer (Prism 7.2).
// Real work: builds the container, registers the Prism services, runs the platform's and the app's
// registrations, wires ViewModelLocator to the container and forwards sleep/resume and
// system-initiated modal pops to the view models.
using System;
using Prism.AppModel;
using Prism.Common;
using Prism.Events;
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Xamarin.Forms;

namespace Prism
{
    /// <summary>Platform-side registrations, run before the app's own RegisterTypes.</summary>
    public interface IPlatformInitializer
    {
        void RegisterTypes(IContainerRegistry containerRegistry);
    }

    public abstract class PrismApplicationBase : Application
    {
        IContainerExtension _container;

        protected PrismApplicationBase()
            : this(null)
        {
        }

        protected PrismApplicationBase(IPlatformInitializer initializer)
        {
            ModalPopped += (sender, e) => PageNavigationService.OnSystemPopped(e.Modal);

            _container = CreateContainerExtension();
            RegisterRequiredTypes(_container);
            initializer?.RegisterTypes(_container);
            RegisterTypes(_container);

            ViewModelLocationProvider.SetDefaultViewModelFactory(CreateViewModel);
            NavigationService = _container.Resolve<INavigationService>();
            OnInitialized();
        }

        /// <summary>The running application, as a Prism application.</summary>
        public new static PrismApplicationBase Current => (PrismApplicationBase)Application.Current;

        public IContainerProvider Container => _container;

        /// <summary>The application's navigation service; it navigates from the main page.</summary>
        protected INavigationService NavigationService { get; set; }

        protected abstract IContainerExtension CreateContainerExtension();

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected abstract void OnInitialized();

        protected virtual void RegisterRequiredTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterInstance<IContainerExtension>(_container);
            containerRegistry.RegisterInstance<IContainerProvider>(_container);
            containerRegistry.RegisterInstance<IContainerRegistry>(_container);
            containerRegistry.RegisterSingleton<IEventAggregator, EventAggregator>();
            containerRegistry.RegisterSingleton<IPageDialogService, PageDialogService>();
            containerRegistry.RegisterSingleton<IDialogService, DialogService>();
            // A plain resolve gives a service for the page on screen; a view model created for a
            // page gets one bound to that page (see CreateViewModel).
            containerRegistry.Register<INavigationService, PageNavigationService>();
        }

        protected override void OnSleep()
        {
            PageUtilities.Invoke<IApplicationLifecycleAware>(PageUtilities.GetCurrentPage(), x => x.OnSleep());
        }

        protected override void OnResume()
        {
            PageUtilities.Invoke<IApplicationLifecycleAware>(PageUtilities.GetCurrentPage(), x => x.OnResume());
        }

        object CreateViewModel(object view, Type viewModelType)
        {
            // Dialog views and other plain views navigate from the page they are shown over.
            var page = view as Page ?? PageUtilities.GetCurrentPage();
            if (page == null)
            {
                return _container.Resolve(viewModelType);
            }
            var navigationService = new PageNavigationService(_container, page);
            return _container.Resolve(viewModelType, (typeof(INavigationService), navigationService));
        }
    }
}
