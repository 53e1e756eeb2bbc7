// Stand-in for Prism.Services.IPageDialogService (Prism 7.2). Real work: the alerts and action sheets
// go through Xamarin.Forms Page.DisplayAlert/DisplayActionSheet on the main page, so whatever answers
// Forms alerts (the renderer) answers these.
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Prism.Services
{
    /// <summary>
    /// Alerts and action sheets go to the main page's DisplayAlert or DisplayActionSheet; with no
    /// main page, this stub returns a completed task, false or cancelButton, unlike Prism, which
    /// throws.
    /// </summary>
    public interface IPageDialogService
    {
        Task DisplayAlertAsync(string title, string message, string cancelButton);

        Task<bool> DisplayAlertAsync(string title, string message, string acceptButton, string cancelButton);

        Task<string> DisplayActionSheetAsync(string title, string cancelButton, string destroyButton, params string[] otherButtons);
    }

    public class PageDialogService : IPageDialogService
    {
        public Task DisplayAlertAsync(string title, string message, string cancelButton)
        {
            return MainPage?.DisplayAlert(title, message, cancelButton) ?? Task.CompletedTask;
        }

        public Task<bool> DisplayAlertAsync(string title, string message, string acceptButton, string cancelButton)
        {
            return MainPage?.DisplayAlert(title, message, acceptButton, cancelButton) ?? Task.FromResult(false);
        }

        public Task<string> DisplayActionSheetAsync(string title, string cancelButton, string destroyButton, params string[] otherButtons)
        {
            return MainPage?.DisplayActionSheet(title, cancelButton, destroyButton, otherButtons) ?? Task.FromResult(cancelButton);
        }

        static Page MainPage => Application.Current?.MainPage;
    }
}
