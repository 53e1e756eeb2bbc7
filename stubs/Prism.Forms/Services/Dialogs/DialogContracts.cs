// Stand-in for the Prism.Services.Dialogs contracts (Prism 7.2): IDialogService and its extension
// forms, IDialogAware, dialog parameters and results. Plain contracts; DialogService does the work.
using System;
using System.Collections.Generic;
using Prism.Common;

namespace Prism.Services.Dialogs
{
    public interface IDialogService
    {
        /// <summary>Shows the dialog registered as <paramref name="name"/>; <paramref name="callback"/> gets the result when it closes.</summary>
        void ShowDialog(string name, IDialogParameters parameters, Action<IDialogResult> callback);
    }

    public static class IDialogServiceExtensions
    {
        public static void ShowDialog(this IDialogService dialogService, string name, IDialogParameters parameters)
        {
            dialogService.ShowDialog(name, parameters, null);
        }

        public static void ShowDialog(this IDialogService dialogService, string name, Action<IDialogResult> callback)
        {
            dialogService.ShowDialog(name, null, callback);
        }
    }

    /// <summary>The view model of a dialog view.</summary>
    public interface IDialogAware
    {
        /// <summary>Raised by the view model to close its dialog with these result parameters.</summary>
        event Action<IDialogParameters> RequestClose;

        bool CanCloseDialog();

        void OnDialogClosed();

        void OnDialogOpened(IDialogParameters parameters);
    }

    public interface IDialogParameters : IEnumerable<KeyValuePair<string, object>>
    {
        void Add(string key, object value);

        bool ContainsKey(string key);

        T GetValue<T>(string key);
    }

    public class DialogParameters : ParametersBase, IDialogParameters
    {
    }

    public interface IDialogResult
    {
        /// <summary>The parameters the view model closed with (empty, never null, when it gave none).</summary>
        IDialogParameters Parameters { get; }

        /// <summary>Set when the dialog could not be shown.</summary>
        Exception Exception { get; }
    }

    class DialogResult : IDialogResult
    {
        public IDialogParameters Parameters { get; set; }

        public Exception Exception { get; set; }
    }
}
