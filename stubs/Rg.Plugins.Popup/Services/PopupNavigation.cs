// Stand-in for Rg.Plugins.Popup.Services.PopupNavigation.
// Real work: keeps the popup stack, parents each popup to the application and sends the
// appearing and disappearing calls. Animations are not played; every call completes at once.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Services
{
    /// <summary>
    /// Gives access to the one popup stack of the application.
    /// </summary>
    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; } = new PopupStackNavigation();
    }

    /// <summary>
    /// The popup stack. Rules:
    /// push adds the page on top, sets its Parent to Application.Current (so application
    /// resources and styles resolve) and calls its SendAppearing; pushing a page that is already
    /// on the stack fails. Pop and remove take the page off, call its SendDisappearing and clear
    /// the Parent set by push. Pop on an empty stack fails; pop-all on an empty stack does nothing.
    /// Failures come back as faulted tasks.
    /// </summary>
    internal sealed class PopupStackNavigation : IPopupNavigation
    {
        private readonly List<PopupPage> _stack = new List<PopupPage>();

        public IReadOnlyList<PopupPage> PopupStack => _stack.AsReadOnly();

        public Task PushAsync(PopupPage page, bool animate = true)
        {
            return Run(() =>
            {
                if (page == null)
                {
                    throw new ArgumentNullException(nameof(page));
                }

                if (_stack.Contains(page))
                {
                    throw new InvalidOperationException("This popup page is already on the popup stack.");
                }

                _stack.Add(page);
                if (Application.Current != null)
                {
                    page.Parent = Application.Current;
                }

                page.SendAppearing();
            });
        }

        public Task PopAsync(bool animate = true)
        {
            return Run(() =>
            {
                if (_stack.Count == 0)
                {
                    throw new InvalidOperationException("There is no page on the popup stack.");
                }

                Remove(_stack[_stack.Count - 1]);
            });
        }

        public Task PopAllAsync(bool animate = true)
        {
            return Run(() =>
            {
                while (_stack.Count > 0)
                {
                    Remove(_stack[_stack.Count - 1]);
                }
            });
        }

        public Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            return Run(() =>
            {
                if (page == null)
                {
                    throw new ArgumentNullException(nameof(page));
                }

                if (!_stack.Contains(page))
                {
                    throw new InvalidOperationException("This popup page is not on the popup stack.");
                }

                Remove(page);
            });
        }

        private void Remove(PopupPage page)
        {
            _stack.Remove(page);
            page.SendDisappearing();
            if (page.Parent != null && page.Parent == Application.Current)
            {
                page.Parent = null;
            }
        }

        private static Task Run(Action action)
        {
            try
            {
                action();
                return Task.CompletedTask;
            }
            catch (Exception ex)
            {
                return Task.FromException(ex);
            }
        }
    }
}
