/*
 * Loads and shows one subject's monthly plan table for a teacher. Initialize stores the Subject
 * from the "Subject" navigation parameter. Every OnAppearing starts GetPlanTable again, and it
 * reads Subject.SubjectId, so Subject must be set before the page appears. A successful response
 * replaces PlanmonthList; error code 10017 instead sets ShowErrorMessage and opens a popup.
 */
namespace Evvotix.ViewModels.Teacher
{
    using System;
    using System.Collections.ObjectModel;
    using System.Threading;
    using System.Threading.Tasks;
    using Acr.UserDialogs;
    using Mapster;
    using Prism.Commands;
    using Prism.Common;
    using Prism.Navigation;
    using Prism.Services;
    using Prism.Services.Dialogs;
    using Rg.Plugins.Popup.Services;
    using Evvotix.Constant;
    using Evvotix.DTO.Teacher;
    using Evvotix.Models;
    using Evvotix.Models.Enums;
    using Evvotix.Services.Interfaces;
    using Evvotix.Services.Interfaces.LogService;
    using Evvotix.Services.Interfaces.Teacher;
    using Evvotix.ViewModels.Data;
    using Evvotix.Views.PopUps;
    using Sharpnado.Tasks;

    public class SubjectPlanTablePageViewModel : ViewModelBase
    {
        private readonly ITeacherServices _teacherServices;
        private readonly ICloudLogService _cloudLogService;
        private readonly ISettingsService _settingsService;

        private Subject subject;

        public Subject Subject
        {
            get => subject;
            set
            {
                if (Equals(subject, value))
                    return;

                SetProperty(ref subject, value);
            }
        }
        private ObservableCollection<Planmonth> planList;

        public ObservableCollection<Planmonth> PlanmonthList
        {
            get => planList;
            set
            {
                if (Equals(PlanmonthList, value))
                    return;

                SetProperty(ref planList, value);
            }
        }
        /// <summary>
        /// Only ever set true, by error code 10017; nothing here resets it.
        /// </summary>
        private bool showErrorMessage;

        public bool ShowErrorMessage
        {
            get => showErrorMessage;
            set
            {
                if (showErrorMessage == value)
                    return;
                SetProperty(ref showErrorMessage, value);
            }
        }
        public SubjectPlanTablePageViewModel(INavigationService navigationService
          , IPageDialogService pageDialogService
          , IUserDialogs userDialogs
          , ISettingsService settingsService
          , IDialogService dialogService
          , ILoadingPageService lodingPageService
            , ITeacherServices teacherServices
          , ICloudLogService cloudLogService)
          : base(navigationService
                , pageDialogService
                , userDialogs
                , settingsService
                , dialogService
                , lodingPageService)
        {
            _teacherServices = teacherServices;
            _settingsService = settingsService;
            _cloudLogService = cloudLogService;
        }

        /// <summary>
        /// Any error code other than 0 or 10017 leaves PlanmonthList and ShowErrorMessage
        /// unchanged.
        /// </summary>
        private async Task GetPlanTable()
        {
            var source = new CancellationTokenSource();

            var Response = await _teacherServices.GetTeacherPlanTable(Subject.SubjectId, source.Token);

            if (Response.Error.ErrorCode == 0)
            {
                // Builds a new collection from the Mapster-mapped months, so each successful load
                // gives the bound view a fresh PlanmonthList rather than appending items to the
                // old one.
                PlanmonthList = new ObservableCollection<Planmonth>(Response.PlanMonth.Adapt<System.Collections.Generic.IEnumerable<Planmonth>>());
            }

            if (Response.Error.ErrorCode == 10017)
            {
                ShowErrorMessage = true;
                // The popup text is the description of the ErrorEnum member whose numeric value
                // equals the returned error code.
                GeneralConfirmationPopup generalConfirmationPopup = new GeneralConfirmationPopup(maintext: ((Constant.ErrorEnum)Response.Error.ErrorCode).GetEnumDescription(),
                                                                                                generalTextType: GeneralTextType.Error,
                  okText: "حسناً");

                // The second argument, false, turns off the push animation.
                await PopupNavigation.Instance.PushAsync(generalConfirmationPopup, false);
            }
        }

        public override void OnAppearing()
        {
            // RunSafe wraps the load and TaskMonitor.Create starts it without awaiting, because
            // OnAppearing is synchronous; the table reloads on every appearance.
            TaskMonitor.Create(RunSafe(GetPlanTable()));
        }

        public override void Initialize(INavigationParameters parameters)
        {
            var subject = parameters.GetValue<Subject>("Subject");
            Subject = subject;
        }
    }
}
