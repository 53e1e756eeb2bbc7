// Stand-in for Prism.Navigation.PageNavigationService (Prism 7.2). Real work: navigation over real
// Xamarin.Forms pages (MainPage, NavigationPage stacks, TabbedPage tabs, the modal stack), with the
// view-model lifecycle calls. It needs no renderer: Forms keeps the stacks itself.
//
// Rules, one URI segment at a time, starting from the service's page ("context"; when that page is
// not on screen, e.g. a popup page or one not shown yet, the active page):
//   "/A/B"               absolute: A replaces Application.MainPage (modal pages are closed), B follows A.
//   "A"                  pushed onto the NavigationPage that holds the context page, else shown modally
//                        (always modally when useModalNavigation is true or A is a NavigationPage).
//   "NavigationPage/A"   a new NavigationPage (the page registered as "NavigationPage") with A in it.
//                        A leading "NavigationPage" of a relative URI, while the context page is inside a
//                        NavigationPage, means that NavigationPage: "NavigationPage/../X" replaces the
//                        current page with X, and "NavigationPage/X" pushes X onto it.
//   "../A"               A is pushed and the context page (the page on the NavigationPage stack that
//                        holds it) is removed from the stack.
//   "Tabs/A"             after a TabbedPage: the tab whose page is of A's registered type is selected and
//                        the context moves into it; when no tab matches, A is pushed from the TabbedPage
//                        as for "A" above.
// All new pages are made (through the container, by registered name) before any is shown, so a
// failure leaves the screen as it was; as in Prism, failures come back in the INavigationResult
// (Success false, Exception) rather than as exceptions, and one line goes to standard error.
// Lifecycle of NavigateAsync: IInitialize.Initialize on each new page (and on every tab of a new
// TabbedPage) before it is shown; then OnNavigatedFrom on the page that was active; then OnNavigatedTo
// on each new page in order (a TabbedPage also on its selected tab); then IDestructible.Destroy on the
// pages that left the stacks. GoBackAsync: OnNavigatedFrom and Destroy on the popped page, then
// OnNavigatedTo (mode Back) on the page now active. A pop done by Forms itself (back key) gets the same.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Prism.AppModel;
using Prism.Common;
using Prism.Ioc;
using Prism.Mvvm;
using Xamarin.Forms;

namespace Prism.Navigation
{
    public class PageNavigationService : INavigationService
    {
        // Above zero while a service changes the stacks, so that Forms' Popped events are not taken
        // for a back key press.
        static int _busy;
        static readonly ConditionalWeakTable<Page, object> Prepared = new ConditionalWeakTable<Page, object>();

        readonly IContainerProvider _container;
        readonly Page _page;

        /// <summary>A service for no page in particular: it navigates from the page on screen.</summary>
        public PageNavigationService(IContainerProvider container)
            : this(container, null)
        {
        }

        /// <summary>A service bound to <paramref name="page"/>: relative navigation starts there.</summary>
        internal PageNavigationService(IContainerProvider container, Page page)
        {
            _container = container;
            _page = page;
        }

        public Task<INavigationResult> NavigateAsync(string name)
        {
            return NavigateAsync(name, null, null, true);
        }

        public Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters)
        {
            return NavigateAsync(name, parameters, null, true);
        }

        public Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters, bool? useModalNavigation, bool animated = true)
        {
            var navigationParameters = ToNavigationParameters(parameters, NavigationMode.New);
            return Run(() => Navigate(name, navigationParameters, useModalNavigation, animated));
        }

        public Task<INavigationResult> GoBackAsync()
        {
            return GoBackAsync(null);
        }

        public Task<INavigationResult> GoBackAsync(INavigationParameters parameters)
        {
            var navigationParameters = ToNavigationParameters(parameters, NavigationMode.Back);
            return Run(() => GoBack(navigationParameters));
        }

        internal Task<INavigationResult> GoBackToRootAsync(INavigationParameters parameters)
        {
            var navigationParameters = ToNavigationParameters(parameters, NavigationMode.Back);
            return Run(() => GoBackToRoot(navigationParameters));
        }

        internal static string GetNavigationUriPath()
        {
            var main = Application.Current?.MainPage;
            if (main == null)
            {
                return "/";
            }
            var path = new StringBuilder();
            foreach (var root in new[] { main }.Concat(main.Navigation.ModalStack))
            {
                AppendPath(path, root);
            }
            return path.ToString();
        }

        /// <summary>Lifecycle for a page that Forms popped by itself (back key on a NavigationPage or a modal page).</summary>
        internal static void OnSystemPopped(Page popped)
        {
            if (_busy == 0)
            {
                AfterPop(popped, new NavigationParameters { Mode = NavigationMode.Back });
            }
        }

        static async Task<INavigationResult> Run(Func<Task> operation)
        {
            _busy++;
            try
            {
                await operation();
                return new NavigationResult { Success = true };
            }
            catch (Exception ex)
            {
                // As in Prism, a failed navigation is reported in the result, not thrown.
                Console.Error.WriteLine("Prism navigation failed: " + ex.Message);
                return new NavigationResult { Success = false, Exception = ex };
            }
            finally
            {
                _busy--;
            }
        }

        async Task Navigate(string uri, NavigationParameters parameters, bool? useModalNavigation, bool animated)
        {
            var segments = (uri ?? string.Empty).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (segments.Length == 0)
            {
                throw new ArgumentException("The navigation URI names no page.", nameof(uri));
            }
            var fromPage = PageUtilities.GetActivePage();
            var context = uri.StartsWith("/") ? null : CurrentPage();
            var steps = new List<Step>();
            var arrived = new List<Page>();
            Page toRemove = null;
            NavigationPage removeFrom = null;

            // First every page is made and initialized, so that a failure leaves the screen as it was.
            for (var i = 0; i < segments.Length; i++)
            {
                var segment = segments[i];
                if (segment == "..")
                {
                    removeFrom = FindNavigationPage(context)
                        ?? throw new InvalidOperationException("\"../\" needs a page inside a NavigationPage.");
                    toRemove = StackPageOf(context, removeFrom);
                    context = removeFrom;
                    continue;
                }
                var type = PageNavigationRegistry.GetPageType(segment)
                    ?? throw new InvalidOperationException($"No page is registered for navigation under the name \"{segment}\".");
                if (i == 0 && context != null && typeof(NavigationPage).IsAssignableFrom(type) && FindNavigationPage(context) != null)
                {
                    continue;
                }
                if (context is TabbedPage tabbedPage && SelectTab(tabbedPage, type) is Page tab)
                {
                    if (!arrived.Contains(tabbedPage))
                    {
                        arrived.Add(tab);
                    }
                    context = tab;
                    continue;
                }
                var page = CreatePage(segment);
                PageUtilities.Invoke<IInitialize>(page, x => x.Initialize(parameters), allTabs: true);
                steps.Add(new Step { Context = context, Page = page, Remove = toRemove, RemoveFrom = removeFrom });
                arrived.Add(page);
                toRemove = null;
                context = page;
            }

            // Then they are shown in order.
            var leaving = new List<Page>();
            foreach (var step in steps)
            {
                if (step.Context == null)
                {
                    await ReplaceMainPage(step.Page, leaving);
                }
                else
                {
                    await Push(step.Context, step.Page, useModalNavigation, animated);
                }
                if (step.Remove != null)
                {
                    step.RemoveFrom.Navigation.RemovePage(step.Remove);
                    leaving.Add(step.Remove);
                }
            }

            PageUtilities.Invoke<INavigatedAware>(fromPage, x => x.OnNavigatedFrom(parameters));
            foreach (var page in arrived)
            {
                PageUtilities.Invoke<INavigatedAware>(page, x => x.OnNavigatedTo(parameters));
            }
            foreach (var page in leaving)
            {
                Destroy(page);
            }
        }

        async Task GoBack(NavigationParameters parameters)
        {
            var navigationPage = FindNavigationPage(CurrentPage());
            Page popped;
            if (navigationPage != null && navigationPage.Navigation.NavigationStack.Count > 1)
            {
                popped = navigationPage.CurrentPage;
                await navigationPage.PopAsync();
            }
            else
            {
                var main = Application.Current?.MainPage;
                popped = main?.Navigation.ModalStack.LastOrDefault()
                    ?? throw new InvalidOperationException("There is no page to go back from.");
                await main.Navigation.PopModalAsync();
            }
            AfterPop(popped, parameters);
        }

        async Task GoBackToRoot(NavigationParameters parameters)
        {
            var navigationPage = FindNavigationPage(CurrentPage())
                ?? throw new InvalidOperationException("GoBackToRootAsync needs a page inside a NavigationPage.");
            var stack = navigationPage.Navigation.NavigationStack.ToList();
            if (stack.Count < 2)
            {
                return;
            }
            PageUtilities.Invoke<INavigatedAware>(stack.Last(), x => x.OnNavigatedFrom(parameters));
            await navigationPage.PopToRootAsync();
            foreach (var page in stack.Skip(1).Reverse())
            {
                Destroy(page);
            }
            PageUtilities.Invoke<INavigatedAware>(stack[0], x => x.OnNavigatedTo(parameters));
        }

        static void AfterPop(Page popped, NavigationParameters parameters)
        {
            var leaving = popped;
            while (leaving is NavigationPage navigationPage && navigationPage.CurrentPage != null)
            {
                leaving = navigationPage.CurrentPage;
            }
            PageUtilities.Invoke<INavigatedAware>(leaving, x => x.OnNavigatedFrom(parameters));
            Destroy(popped);
            PageUtilities.Invoke<INavigatedAware>(PageUtilities.GetActivePage(), x => x.OnNavigatedTo(parameters));
        }

        /// <summary>The service's page while it is on screen; otherwise (not shown yet, removed, or a popup page) the active page.</summary>
        Page CurrentPage()
        {
            if (_page != null)
            {
                Element root = _page;
                while (root.Parent is Page parent)
                {
                    root = parent;
                }
                var main = Application.Current?.MainPage;
                if (main != null && (root == main || main.Navigation.ModalStack.Contains(root)))
                {
                    return _page;
                }
            }
            return PageUtilities.GetActivePage();
        }

        Page CreatePage(string name)
        {
            var page = _container.Resolve(typeof(object), name) as Page
                ?? throw new InvalidOperationException($"\"{name}\" is not registered as a page.");
            Prepare(page);
            return page;
        }

        /// <summary>
        /// Gives a page (and its tabs, and the pages in a NavigationPage) its view model when the page
        /// did not say (AutowireViewModel null), and hooks Appearing/Disappearing to IPageLifecycleAware
        /// and NavigationPage.Popped to the back lifecycle.
        /// </summary>
        static void Prepare(Page page)
        {
            if (Prepared.TryGetValue(page, out _))
            {
                return;
            }
            Prepared.Add(page, null);
            if (ViewModelLocator.GetAutowireViewModel(page) == null)
            {
                ViewModelLocator.SetAutowireViewModel(page, true);
            }
            page.Appearing += (sender, e) => PageUtilities.InvokeOnPage<IPageLifecycleAware>(page, x => x.OnAppearing());
            page.Disappearing += (sender, e) => PageUtilities.InvokeOnPage<IPageLifecycleAware>(page, x => x.OnDisappearing());
            if (page is NavigationPage navigationPage)
            {
                navigationPage.Popped += (sender, e) => OnSystemPopped(e.Page);
                foreach (var child in navigationPage.Navigation.NavigationStack)
                {
                    Prepare(child);
                }
            }
            if (page is TabbedPage tabbedPage)
            {
                foreach (var child in tabbedPage.Children)
                {
                    Prepare(child);
                }
            }
        }

        static async Task ReplaceMainPage(Page page, List<Page> leaving)
        {
            var old = Application.Current.MainPage;
            if (old != null)
            {
                var modals = old.Navigation.ModalStack.ToList();
                for (var i = 0; i < modals.Count; i++)
                {
                    await old.Navigation.PopModalAsync(false);
                }
                leaving.AddRange(modals);
                leaving.Add(old);
            }
            Application.Current.MainPage = page;
        }

        static async Task Push(Page context, Page page, bool? useModalNavigation, bool animated)
        {
            var navigationPage = page is NavigationPage ? null : FindNavigationPage(context);
            if (navigationPage != null && useModalNavigation != true)
            {
                await navigationPage.PushAsync(page, animated);
            }
            else
            {
                await Application.Current.MainPage.Navigation.PushModalAsync(page, animated);
            }
        }

        static Page SelectTab(TabbedPage tabbedPage, Type type)
        {
            foreach (var child in tabbedPage.Children)
            {
                var content = child is NavigationPage navigationPage ? navigationPage.CurrentPage : child;
                if (content?.GetType() == type)
                {
                    tabbedPage.CurrentPage = child;
                    return content;
                }
            }
            return null;
        }

        /// <summary>The NavigationPage that is the page itself or holds it (directly, or through a TabbedPage).</summary>
        static NavigationPage FindNavigationPage(Page page)
        {
            Element element = page;
            while (element is Page current)
            {
                if (current is NavigationPage navigationPage)
                {
                    return navigationPage;
                }
                if (!(current.Parent is NavigationPage) && !(current.Parent is TabbedPage))
                {
                    return null;
                }
                element = current.Parent;
            }
            return null;
        }

        /// <summary>The page on <paramref name="navigationPage"/>'s stack that is or holds <paramref name="page"/>.</summary>
        static Page StackPageOf(Page page, NavigationPage navigationPage)
        {
            if (page == navigationPage)
            {
                return navigationPage.CurrentPage;
            }
            while (page.Parent != navigationPage)
            {
                page = (Page)page.Parent;
            }
            return page;
        }

        static void Destroy(Page page)
        {
            if (page is NavigationPage navigationPage)
            {
                foreach (var child in navigationPage.Navigation.NavigationStack.Reverse())
                {
                    Destroy(child);
                }
            }
            PageUtilities.Invoke<IDestructible>(page, x => x.Destroy(), allTabs: true);
        }

        static void AppendPath(StringBuilder path, Page page)
        {
            path.Append('/').Append(PageNavigationRegistry.GetPageName(page.GetType()));
            if (page is NavigationPage navigationPage)
            {
                foreach (var child in navigationPage.Navigation.NavigationStack)
                {
                    AppendPath(path, child);
                }
            }
            else if (page is TabbedPage tabbedPage && tabbedPage.CurrentPage != null)
            {
                AppendPath(path, tabbedPage.CurrentPage);
            }
        }

        /// <summary>One page to show: pushed from Context (null: it becomes the main page), then Remove leaves RemoveFrom.</summary>
        class Step
        {
            public Page Context;
            public Page Page;
            public Page Remove;
            public NavigationPage RemoveFrom;
        }

        static NavigationParameters ToNavigationParameters(INavigationParameters parameters, NavigationMode mode)
        {
            var result = parameters as NavigationParameters;
            if (result == null)
            {
                result = new NavigationParameters();
                foreach (var entry in parameters ?? Enumerable.Empty<KeyValuePair<string, object>>())
                {
                    result.Add(entry.Key, entry.Value);
                }
            }
            result.Mode = mode;
            return result;
        }
    }
}
