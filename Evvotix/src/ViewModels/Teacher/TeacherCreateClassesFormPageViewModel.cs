/*
 * Drives the teacher's create-class form. All of its form behaviour and services come from
 * BaseClassFormPage, and the constructor only passes the injected services through. When the page
 * opens, Initialize loads the subject list, with RunSafe wrapping the call.
 */
using Acr.UserDialogs;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Models;
using Evvotix.ViewModels;
using Evvotix.Services;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Teacher;
using Evvotix.Views.PopUps;
using System;
using Xamarin.Forms;
using Evvotix.Services.Interfaces.LogService;

namespace Evvotix.ViewModels.Teacher
{
    public class TeacherCreateClassesFormPageViewModel : BaseClassFormPage
    {
        public TeacherCreateClassesFormPageViewModel(
            INavigationService navigationService,
            IPageDialogService pageDialogService,
            IUserDialogs userDialogs,
            ISettingsService settingsService,
            ITeacherServices teacherServices,
            IDialogService dialogService,
            ILoadingPageService lodingPageService,
            ITrackEventsServices trackEventsServices) : base(navigationService,
                pageDialogService, userDialogs, settingsService, teacherServices,
                dialogService, lodingPageService, trackEventsServices)
        {
        }

        /// <summary>
        /// async void is required here because the base method returns void. The navigation
        /// parameters are not read.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            await RunSafe(GetSubjectList());
        }

    }
}
