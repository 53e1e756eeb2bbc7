/*
 * Shows a guide inside a web view. Initialize takes a "Url" navigation parameter, wraps it in an
 * LOItem and renders the InActiveLOTemplate Razor template with that item as its model. The
 * resulting HTML is exposed as htmlWebview for binding. CloseCommand, created once in the
 * constructor, goes back one page.
 */
using System;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Acr.UserDialogs;
using Evvotix.Services.Interfaces;
using Evvotix.Models;
using Xamarin.Forms;
using Evvotix.Views.Razor;

namespace Evvotix.ViewModels.Parent
{
    public class ParentGuidePageViewModel : ViewModelBase
    {
        private HtmlWebViewSource _htmlWebview;
        private LOItem lOItem;
        private DelegateCommand closeCommand;

        public HtmlWebViewSource htmlWebview
        {
            get
            {
                return _htmlWebview;
            }
            set
            {
                if (Equals(_htmlWebview, value))
                    return;
                _htmlWebview = value;
                RaisePropertyChanged(nameof(htmlWebview));
            }
        }

        public LOItem CurrentLOItem
        {
            get
            {
                return lOItem;
            }
            set
            {
                if (Equals(lOItem, value))
                    return;
                lOItem = value;
                RaisePropertyChanged(nameof(CurrentLOItem));
            }
        }

        public DelegateCommand CloseCommand
        {
            get
            {
                return closeCommand;
            }
            set
            {
                if (Equals(closeCommand, value))
                    return;
                closeCommand = value;
                OnPropertyChanged(nameof(CloseCommand));
            }
        }
        public ParentGuidePageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs userDialogs, ISettingsService settingsService
            , IDialogService dialogService, ILoadingPageService lodingPageService)
            : base(navigationService, pageDialogService, userDialogs, settingsService
                  , dialogService, lodingPageService)
        {
            CloseCommand = new DelegateCommand(async () =>
            {
                await CloseHandler();
            });
        }
        private async Task CloseHandler()
        {
            await NavigationService.GoBackAsync();
        }
        /// <summary>
        /// Without a "Url" key nothing is set, so htmlWebview stays null and the web view has no
        /// source.
        /// </summary>
        public override void Initialize(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("Url"))
            {
                CurrentLOItem = new LOItem();
                CurrentLOItem.MyFile = parameters.GetValue<string>("Url");
                // The template builds the HTML page from the item's MyFile value; GenerateString
                // returns it as a string, which becomes the source's Html.
                var template = new InActiveLOTemplate()
                {
                    Model = CurrentLOItem
                };
                var output = template.GenerateString();
                // The local shares the property's name, so this. is needed to assign the property
                // and raise its change notification.
                HtmlWebViewSource htmlWebview = new HtmlWebViewSource();
                htmlWebview.Html = output;
                this.htmlWebview = htmlWebview;
            }
        }
    }
}
