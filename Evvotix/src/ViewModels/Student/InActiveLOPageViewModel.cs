/*
 * Builds a read-only HTML view of a learning item passed in the navigation parameters and keeps
 * the page locked to landscape while it is shown. Initialize reads the item and renders it with
 * the landscape Razor template, or with the video template when its Type equals the video value.
 * It then publishes the HTML through htmlWebview for the page to bind. NavigatingCommand cancels
 * web view navigations so the rendered HTML stays in place, and CloseCommand navigates back.
 * OnAppearing and OnDisappearing switch the orientation lock and discard any exception from the
 * orientation plugin.
 */
using System;
using Acr.UserDialogs;
using Prism.Navigation;
using Prism.Commands;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Xamarin.Forms;
using Evvotix.Views.Razor;
using Plugin.DeviceOrientation;
using Plugin.DeviceOrientation.Abstractions;

namespace Evvotix.ViewModels.Student
{
    public class InActiveLOPageViewModel : ViewModelBase
    {
        private LOItem lOItem;
        public LOItem LOItem
        {
            get => lOItem;
            set
            {
                // Assigning the same item again returns early, so no PropertyChanged is raised.
                if (object.Equals(lOItem, value))
                {
                    return;
                }
                lOItem = value;
                RaisePropertyChanged(nameof(LOItem));
            }
        }
        private HtmlWebViewSource _htmlWebview = default;
        public HtmlWebViewSource htmlWebview
        {
            get => _htmlWebview;
            set
            {
                if (object.Equals(_htmlWebview, value))
                {
                    return;
                }
                _htmlWebview = value;
                RaisePropertyChanged(nameof(htmlWebview));
            }
        }

        /// <summary>
        /// The getter builds a new command on every read; the command only navigates back.
        /// </summary>
        public DelegateCommand CloseCommand
        {
            get
            {
                return new DelegateCommand(async () =>
                {
                    await NavigationService.GoBackAsync();
                });
            }
        }

        Command<WebNavigatingEventArgs> navigatingCommand;
        public Command<WebNavigatingEventArgs> NavigatingCommand
        {
            get
            {
                // The command is created on first read and cached in navigatingCommand; its
                // can-execute always returns true.
                return navigatingCommand ?? (navigatingCommand = new Command<WebNavigatingEventArgs>((param) =>
                {
                    if (param != null)
                    {

                        // Cancelling keeps the web view on the generated HTML instead of loading
                        // the requested URL; a null argument is ignored.
                        param.Cancel = true;
                    }
                }, p => true));
            }
        }


        public InActiveLOPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs pageDialog, ISettingsService settingsService,
                                              IDialogService dialogService, ILoadingPageService lodingPageService) :
                                              base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
        }
        public override void OnAppearing()
        {
            try
            {
                CrossDeviceOrientation.Current.LockOrientation(DeviceOrientations.Landscape);
            }
            catch (Exception)
            {
            }
        }
        public override void OnDisappearing()
        {
            try
            {
                CrossDeviceOrientation.Current.LockOrientation(DeviceOrientations.Portrait);
            }
            catch (Exception)
            {
            }
        }

        public override void Initialize(INavigationParameters parameters)
        {
            var htmlString = "";

            // Callers must pass a non-null item under "LOItem", because its Type is read below
            // without a check.
            LOItem = parameters.GetValue<LOItem>("LOItem");
            var templates = new LOLandscapeTemplate() { Model = LOItem };
            // The landscape HTML is always generated first and is replaced only when the item is a
            // video.
            htmlString = templates.GenerateString();

            // if LO is video we are going to call the same method but with template is video or not 
            if (LOItem.Type == (int)LearnOutcomeTypes.Video)
            {
                var videoTemplate = new LOVideoTemplate() { Model = LOItem };
                htmlString = videoTemplate.GenerateString();
            }

            htmlWebview = new HtmlWebViewSource { Html = htmlString };
        }
    }
}
