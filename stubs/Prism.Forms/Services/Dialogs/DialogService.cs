// Stand-in for Prism.Services.Dialogs.DialogService (Prism 7.2). Real work: creates the registered
// dialog view and its IDialogAware view model, opens it over the page on screen, and closes it when
// the view model raises RequestClose (if CanCloseDialog allows), calling OnDialogClosed and the callback.
//
// Instead of Prism's overlay inside the page, the open dialogs are kept in a list that a renderer
// shows above the page (each view's Parent is the page it was opened over, so resources and
// FlowDirection come from there). The hook for a renderer:
//   DialogService.OpenDialogs          the open dialog views, oldest first (the top one is last);
//   DialogService.OpenDialogsChanged   raised after a dialog opens or closes;
//   DialogService.CloseTopDialog()     back key: closes the top dialog with empty parameters;
//   DialogService.TapDialogBackground() background tap: the same, only when the top dialog has
//                                      DialogLayout.CloseOnBackgroundTapped="True".
// Both return true when a dialog was closed. DialogLayout's other properties are for the renderer to read.
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Common;
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Services.Dialogs.Xaml;
using Xamarin.Forms;

namespace Prism.Services.Dialogs
{
    public class DialogService : IDialogService
    {
        /// <summary>Dialog names from RegisterDialog, with their view types.</summary>
        internal static readonly Dictionary<string, Type> Registry = new Dictionary<string, Type>();

        static readonly List<OpenDialog> Open = new List<OpenDialog>();

        readonly IContainerProvider _container;

        public DialogService(IContainerProvider container)
        {
            _container = container;
        }

        /// <summary>The open dialog views, oldest first; the last one is on top.</summary>
        public static IReadOnlyList<View> OpenDialogs => Open.Select(d => d.View).ToList();

        /// <summary>Raised after a dialog opens or closes.</summary>
        public static event EventHandler OpenDialogsChanged;

        /// <summary>Closes the top dialog as the back key does (empty parameters). False if none was closed.</summary>
        public static bool CloseTopDialog()
        {
            var top = Open.LastOrDefault();
            return top != null && Close(top, null);
        }

        /// <summary>Closes the top dialog if it has DialogLayout.CloseOnBackgroundTapped set. False if none was closed.</summary>
        public static bool TapDialogBackground()
        {
            var top = Open.LastOrDefault();
            return top != null && DialogLayout.GetCloseOnBackgroundTapped(top.View) == true && Close(top, null);
        }

        public void ShowDialog(string name, IDialogParameters parameters, Action<IDialogResult> callback)
        {
            parameters = parameters ?? new DialogParameters();
            OpenDialog dialog = null;
            try
            {
                if (!Registry.ContainsKey(name))
                {
                    throw new InvalidOperationException($"No dialog is registered under the name \"{name}\".");
                }
                var view = _container.Resolve(typeof(object), name) as View
                    ?? throw new InvalidOperationException($"The dialog \"{name}\" is not a Xamarin.Forms View.");
                if (ViewModelLocator.GetAutowireViewModel(view) == null)
                {
                    ViewModelLocator.SetAutowireViewModel(view, true);
                }
                var viewModel = view.BindingContext as IDialogAware
                    ?? throw new InvalidOperationException($"The view model of the dialog \"{name}\" does not implement IDialogAware.");

                dialog = new OpenDialog { View = view, ViewModel = viewModel, Callback = callback };
                dialog.RequestClose = p => Close(dialog, p);
                view.Parent = PageUtilities.GetCurrentPage();
                Open.Add(dialog);
                viewModel.RequestClose += dialog.RequestClose;
                viewModel.OnDialogOpened(parameters);
                OpenDialogsChanged?.Invoke(null, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                if (dialog != null)
                {
                    Remove(dialog);
                }
                callback?.Invoke(new DialogResult { Parameters = parameters, Exception = ex });
            }
        }

        static bool Close(OpenDialog dialog, IDialogParameters parameters)
        {
            if (!Open.Contains(dialog) || !dialog.ViewModel.CanCloseDialog())
            {
                return false;
            }
            Remove(dialog);
            dialog.ViewModel.OnDialogClosed();
            OpenDialogsChanged?.Invoke(null, EventArgs.Empty);
            dialog.Callback?.Invoke(new DialogResult { Parameters = parameters ?? new DialogParameters() });
            return true;
        }

        static void Remove(OpenDialog dialog)
        {
            Open.Remove(dialog);
            dialog.ViewModel.RequestClose -= dialog.RequestClose;
            dialog.View.Parent = null;
        }

        class OpenDialog
        {
            public View View;
            public IDialogAware ViewModel;
            public Action<IDialogResult> Callback;
            public Action<IDialogParameters> RequestClose;
        }
    }
}
