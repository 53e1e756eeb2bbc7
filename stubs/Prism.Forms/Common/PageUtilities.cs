// Stand-in for Prism.Common.PageUtilities (Prism 7.2). Real work: finds the page on screen and calls
// view/view-model interfaces of a page (and of its tabs).
using System;
using System.Linq;
using Xamarin.Forms;

namespace Prism.Common
{
    public static class PageUtilities
    {
        /// <summary>
        /// The page navigation starts from: the top modal page, else the main page, followed through
        /// NavigationPage.CurrentPage (a TabbedPage is returned itself).
        /// </summary>
        public static Page GetActivePage()
        {
            var root = Application.Current?.MainPage;
            if (root == null)
            {
                return null;
            }
            var page = root.Navigation.ModalStack.LastOrDefault() ?? root;
            while (page is NavigationPage navigationPage && navigationPage.CurrentPage != null)
            {
                page = navigationPage.CurrentPage;
            }
            return page;
        }

        /// <summary>The innermost page on screen: the active page, followed also into the selected tab.</summary>
        public static Page GetCurrentPage()
        {
            var page = GetActivePage();
            while (true)
            {
                if (page is NavigationPage navigationPage && navigationPage.CurrentPage != null)
                {
                    page = navigationPage.CurrentPage;
                }
                else if (page is TabbedPage tabbedPage && tabbedPage.CurrentPage != null)
                {
                    page = tabbedPage.CurrentPage;
                }
                else
                {
                    return page;
                }
            }
        }

        /// <summary>
        /// Calls <paramref name="action"/> on the page and on its BindingContext where they implement
        /// <typeparamref name="T"/>; for a TabbedPage also on its selected tab, or on every tab when
        /// <paramref name="allTabs"/> (a tab that is a NavigationPage stands for its current page).
        /// </summary>
        internal static void Invoke<T>(Page page, Action<T> action, bool allTabs = false) where T : class
        {
            InvokeOnPage(page, action);
            if (page is TabbedPage tabbedPage)
            {
                var tabs = allTabs ? tabbedPage.Children.ToList() : new[] { tabbedPage.CurrentPage }.ToList();
                foreach (var tab in tabs)
                {
                    Invoke(tab is NavigationPage navigationPage ? navigationPage.CurrentPage : tab, action, allTabs);
                }
            }
        }

        /// <summary>Calls <paramref name="action"/> on the page and on its BindingContext where they implement <typeparamref name="T"/>.</summary>
        internal static void InvokeOnPage<T>(Page page, Action<T> action) where T : class
        {
            if (page is T view)
            {
                action(view);
            }
            if (page?.BindingContext is T viewModel && !ReferenceEquals(viewModel, page))
            {
                action(viewModel);
            }
        }
    }
}
