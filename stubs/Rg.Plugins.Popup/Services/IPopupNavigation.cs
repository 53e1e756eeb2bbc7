// Stand-in for Rg.Plugins.Popup.Services.IPopupNavigation.
// Real work is done by PopupNavigation's implementation; this is the contract the app calls.
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;

namespace Rg.Plugins.Popup.Services
{
    /// <summary>
    /// The stack of popups shown above the current page; the last item is on top.
    /// </summary>
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }

        Task PushAsync(PopupPage page, bool animate = true);

        Task PopAsync(bool animate = true);

        Task PopAllAsync(bool animate = true);

        Task RemovePageAsync(PopupPage page, bool animate = true);
    }
}
