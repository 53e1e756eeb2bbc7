// Stand-in for Acr.UserDialogs: the static entry point and the dialog service behind it.
// Does real work for a text renderer: confirmations are asked through the current Forms page's
// DisplayAlert, and toasts and the loading state are raised as message lines.
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Acr.UserDialogs
{
    public static class UserDialogs
    {
        /// <summary>
        /// Raised for each toast ("toast: text") and each change of the loading state
        /// ("loading: title", "loading: done"), so a host can print them.
        /// </summary>
        public static event Action<string> Message;

        public static IUserDialogs Instance { get; set; } = new FormsUserDialogs();

        /// <summary>True between ShowLoading and the next HideLoading.</summary>
        public static bool IsLoading { get; private set; }

        /// <summary>The title given to the last ShowLoading.</summary>
        public static string LoadingTitle { get; private set; }

        /// <summary>On Android this took the activity; here there is nothing to set up.</summary>
        public static void Init(object activity)
        {
        }

        internal static void SetLoading(bool isLoading, string title)
        {
            bool changed = IsLoading != isLoading;
            IsLoading = isLoading;
            LoadingTitle = isLoading ? title : null;
            if (changed)
            {
                Raise(isLoading ? "loading: " + (title ?? string.Empty) : "loading: done");
            }
        }

        internal static void Raise(string line)
        {
            Message?.Invoke(line);
        }
    }

    /// <summary>
    /// The service behind <see cref="UserDialogs.Instance"/>.
    /// </summary>
    public class FormsUserDialogs : IUserDialogs
    {
        public void ShowLoading(string title = null, MaskType? maskType = null)
        {
            UserDialogs.SetLoading(true, title);
        }

        public void HideLoading()
        {
            UserDialogs.SetLoading(false, null);
        }

        public void Toast(ToastConfig config)
        {
            if (config == null)
            {
                return;
            }
            UserDialogs.Raise("toast: " + config.Message);
        }

        public void Toast(string title, TimeSpan? dismissTimer = null)
        {
            var config = new ToastConfig(title);
            if (dismissTimer.HasValue)
            {
                config.Duration = dismissTimer.Value;
            }
            Toast(config);
        }

        /// <summary>
        /// Asks through DisplayAlert on the top modal page, or else the main page; answers
        /// false when there is no page or the token is cancelled first.
        /// </summary>
        public async Task<bool> ConfirmAsync(string message, string title = null, string okText = null,
                                             string cancelText = null, CancellationToken? cancelToken = null)
        {
            Page page = CurrentPage();
            if (page == null)
            {
                return false;
            }

            Task<bool> answer = page.DisplayAlert(title, message, okText ?? "Ok", cancelText ?? "Cancel");
            if (cancelToken == null || !cancelToken.Value.CanBeCanceled)
            {
                return await answer;
            }

            var cancelled = new TaskCompletionSource<bool>();
            using (cancelToken.Value.Register(() => cancelled.TrySetResult(false)))
            {
                Task<bool> first = await Task.WhenAny(answer, cancelled.Task);
                return await first;
            }
        }

        private static Page CurrentPage()
        {
            Page main = Application.Current?.MainPage;
            if (main == null)
            {
                return null;
            }
            Page modal = main.Navigation.ModalStack.LastOrDefault();
            return modal ?? main;
        }
    }
}
