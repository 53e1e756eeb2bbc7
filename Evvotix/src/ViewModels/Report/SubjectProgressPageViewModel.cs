/*
 * Subject progress page view model that passes its services to BaseSubjectProgressViewModel. It
 * leaves initialization to the base class and only adds popup cleanup when the page disappears.
 */
using Acr.UserDialogs;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Rg.Plugins.Popup.Services;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Parent;
using Evvotix.Services.Interfaces.Student;
using System;

namespace Evvotix.ViewModels.Report
{
    public class SubjectProgressPageViewModel : BaseSubjectProgressViewModel 
    {
        /// <summary>
        /// The base takes settingsService after the two subject services, an order that differs
        /// from this constructor's parameters.
        /// </summary>
        public SubjectProgressPageViewModel(INavigationService navigationService
            , IPageDialogService pageDialogService
            , IUserDialogs pageDialog
            , ISettingsService settingsService
            , ISubjectProgressService subjectProgressService
            , ISubjectIndexService subjectIndexService
            , IDialogService dialogService, ILoadingPageService lodingPageService
            ) : base(navigationService, pageDialogService, pageDialog, subjectProgressService, subjectIndexService, settingsService, dialogService, lodingPageService)
        {
        }

        public override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);
        }

        public async override void OnDisappearing()
        {
            // This removes just the topmost open popup, if there is one, when the page goes away.
            if (PopupNavigation.Instance.PopupStack.Count > 0)
            {
                await PopupNavigation.Instance.PopAsync();
            }
        }
    }
}
