// Stand-in for Acr.UserDialogs: the dialog service the view models are given.
// Plain stand-in: the members the app calls.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        void ShowLoading(string title = null, MaskType? maskType = null);

        void HideLoading();

        void Toast(ToastConfig config);

        void Toast(string title, TimeSpan? dismissTimer = null);

        Task<bool> ConfirmAsync(string message, string title = null, string okText = null,
                                string cancelText = null, CancellationToken? cancelToken = null);
    }
}
