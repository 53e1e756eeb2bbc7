// Stand-in for the page side of the Xamarin.Forms Android platform (what its page renderers do).
// Real work: marks the app's pages as shown on a platform (IsPlatformEnabled, which Forms needs for
// alerts and pending page actions) and sends Appearing/Disappearing when the page on screen changes:
// the main page or the top modal page, followed into NavigationPage, TabbedPage, CarouselPage and
// FlyoutPage. Popup pages of plugins are not its business.
using System.Collections.Generic;
using System.Linq;

namespace Xamarin.Forms.Platform.Android
{
    public sealed class FormsPlatform
    {
        private List<Page> shown = new List<Page>();

        public FormsPlatform(Application application)
        {
            Application = application;
            application.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                {
                    EnablePages();
                }
            };
            application.DescendantAdded += (sender, e) =>
            {
                if (e.Element is Page page)
                {
                    page.IsPlatformEnabled = true;
                }
            };
            application.ModalPushing += (sender, e) => EnablePage(e.Modal);
            EnablePages();
        }

        public Application Application { get; }

        /// <summary>
        /// Called after each turn of the main loop, as a renderer reacts after the app's code ran:
        /// enables new pages, then sends Disappearing to the pages that left the screen (innermost
        /// first) and Appearing to those that came (outermost first).
        /// </summary>
        public void Update()
        {
            EnablePages();
            var now = PagesOnScreen(Application);
            foreach (var page in shown.AsEnumerable().Reverse().Where(p => !now.Contains(p)).ToList())
            {
                page.SendDisappearing();
            }
            var before = shown;
            shown = now;
            foreach (var page in now.Where(p => !before.Contains(p)))
            {
                page.SendAppearing();
            }
        }

        /// <summary>The chain of pages on screen: the top modal page (or the main page) and its current pages.</summary>
        public static List<Page> PagesOnScreen(Application application)
        {
            var pages = new List<Page>();
            Page main = application?.MainPage;
            Page page = main?.Navigation.ModalStack.LastOrDefault() ?? main;
            while (page != null && !pages.Contains(page))
            {
                pages.Add(page);
                page = InnerPage(page);
            }
            return pages;
        }

        private static Page InnerPage(Page page)
        {
            switch (page)
            {
                case NavigationPage navigationPage:
                    return navigationPage.CurrentPage;
                case TabbedPage tabbedPage:
                    return tabbedPage.CurrentPage;
                case CarouselPage carouselPage:
                    return carouselPage.CurrentPage;
                case FlyoutPage flyoutPage:
                    return flyoutPage.IsPresented ? flyoutPage.Flyout : flyoutPage.Detail;
                default:
                    return null;
            }
        }

        private void EnablePages()
        {
            Page main = Application.MainPage;
            if (main == null)
            {
                return;
            }
            EnablePage(main);
            foreach (var modal in main.Navigation.ModalStack)
            {
                EnablePage(modal);
            }
        }

        private static void EnablePage(Page page)
        {
            if (page == null)
            {
                return;
            }
            page.IsPlatformEnabled = true;
            IEnumerable<Page> children;
            switch (page)
            {
                case NavigationPage navigationPage:
                    children = navigationPage.Navigation.NavigationStack;
                    break;
                case TabbedPage tabbedPage:
                    children = tabbedPage.Children;
                    break;
                case CarouselPage carouselPage:
                    children = carouselPage.Children;
                    break;
                case FlyoutPage flyoutPage:
                    children = new[] { flyoutPage.Flyout, flyoutPage.Detail };
                    break;
                default:
                    children = Enumerable.Empty<Page>();
                    break;
            }
            foreach (var child in children.ToList())
            {
                EnablePage(child);
            }
        }
    }
}
