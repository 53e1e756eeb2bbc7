// Stand-in for the Prism.Navigation contracts (Prism 7.2): INavigationService, parameters, results,
// the view-model navigation interfaces and the extension methods. Real work: the extensions call
// PageNavigationService; the rest is data and contracts.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Prism.Common;

namespace Prism.Navigation
{
    public interface INavigationService
    {
        Task<INavigationResult> NavigateAsync(string name);

        Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters);

        /// <summary>
        /// Navigates along <paramref name="name"/>: "/A/B" replaces the main page, "A" pushes onto the
        /// current NavigationPage (else modal), "../A" replaces the current page, "NavigationPage/A"
        /// wraps A in a NavigationPage. <paramref name="useModalNavigation"/> null lets the service choose.
        /// </summary>
        Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters, bool? useModalNavigation, bool animated = true);

        Task<INavigationResult> GoBackAsync();

        Task<INavigationResult> GoBackAsync(INavigationParameters parameters);
    }

    public interface INavigationResult
    {
        bool Success { get; }

        Exception Exception { get; }
    }

    public class NavigationResult : INavigationResult
    {
        public bool Success { get; set; }

        public Exception Exception { get; set; }
    }

    public interface INavigationParameters : IEnumerable<KeyValuePair<string, object>>
    {
        void Add(string key, object value);

        bool ContainsKey(string key);

        T GetValue<T>(string key);
    }

    public class NavigationParameters : ParametersBase, INavigationParameters
    {
        /// <summary>Set by the navigation service before the view models see the parameters.</summary>
        internal NavigationMode Mode { get; set; } = NavigationMode.New;
    }

    public enum NavigationMode
    {
        Back,
        New,
    }

    /// <summary>Called once on a new page's view model, before it is shown.</summary>
    public interface IInitialize
    {
        void Initialize(INavigationParameters parameters);
    }

    public interface INavigatedAware
    {
        void OnNavigatedFrom(INavigationParameters parameters);

        void OnNavigatedTo(INavigationParameters parameters);
    }

    public interface INavigationAware : INavigatedAware
    {
    }

    /// <summary>Called when the page leaves the navigation stacks for good.</summary>
    public interface IDestructible
    {
        void Destroy();
    }

    public static class NavigationExtensions
    {
        /// <summary>New for a page that was just navigated to, Back for one returned to.</summary>
        public static NavigationMode GetNavigationMode(this INavigationParameters parameters)
        {
            return parameters is NavigationParameters navigationParameters ? navigationParameters.Mode : NavigationMode.New;
        }

        /// <summary>Pops the current NavigationPage down to its first page.</summary>
        public static Task<INavigationResult> GoBackToRootAsync(this INavigationService navigationService, INavigationParameters parameters = null)
        {
            return navigationService is PageNavigationService pageNavigationService
                ? pageNavigationService.GoBackToRootAsync(parameters)
                : Task.FromResult<INavigationResult>(new NavigationResult { Exception = new NotSupportedException("GoBackToRootAsync needs a PageNavigationService.") });
        }

        /// <summary>The names of the pages on screen from the main page up, e.g. "/NavigationPage/A/B".</summary>
        public static string GetNavigationUriPath(this INavigationService navigationService)
        {
            return PageNavigationService.GetNavigationUriPath();
        }
    }

    /// <summary>Names under which pages were registered with RegisterForNavigation.</summary>
    static class PageNavigationRegistry
    {
        static readonly Dictionary<string, Type> Pages = new Dictionary<string, Type>();

        internal static void Register(string name, Type type)
        {
            lock (Pages)
            {
                Pages[name] = type;
            }
        }

        internal static Type GetPageType(string name)
        {
            lock (Pages)
            {
                return Pages.TryGetValue(name, out var type) ? type : null;
            }
        }

        internal static string GetPageName(Type type)
        {
            lock (Pages)
            {
                foreach (var entry in Pages)
                {
                    if (entry.Value == type)
                    {
                        return entry.Key;
                    }
                }
            }
            return type.Name;
        }
    }
}
