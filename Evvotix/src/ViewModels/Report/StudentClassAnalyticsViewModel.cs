/*
 * Shows subject progress for a student passed in by navigation instead of for the signed-in user.
 * It reuses the base class's term loading but replaces its Initialize. As a result, the user id
 * comes from the passed student and only the term list is loaded.
 */
using Acr.UserDialogs;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Parent;
using Evvotix.Services.Interfaces.Student;
using System;

namespace Evvotix.ViewModels.Report
{
    public class StudentClassAnalyticsViewModel : BaseSubjectProgressViewModel
    {
        private DTO.Student _Student = new DTO.Student();
        public StudentClassAnalyticsViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs pageDialog, ISubjectProgressService subjectProgressService, ISubjectIndexService subjectIndexService, ISettingsService settingsService, IDialogService dialogService, ILoadingPageService loadingdialogService) : base(navigationService, pageDialogService, pageDialog, subjectProgressService, subjectIndexService, settingsService, dialogService, loadingdialogService)
        {
        }

        public DTO.Student Student
        {
            get => _Student;
            set
            {
                if (object.Equals(_Student, value))
                {
                    return;
                }
                SetProperty(ref _Student, value);
            }
        }


        private int numberOfJoined;
        public int NumberOfJoined
        {
            get => numberOfJoined;
            set
            {
                if (numberOfJoined == value)
                {
                    return;
                }
                SetProperty(ref numberOfJoined, value);
            }
        }

        /// <summary>
        /// The base Initialize is not called, so the role-based user id and the first-entry
        /// selection in InitializeSubjectProgress do not run; CurrentSujectIndexTerm stays null
        /// until a subject is chosen. A missing StudentForAnalytics key leaves UserId unchanged,
        /// and a null student sets it to null.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("StudentForAnalytics"))
            {
                Student = parameters.GetValue<DTO.Student>("StudentForAnalytics");
                UserId = Student?.StudentId;
            }

            if (parameters.ContainsKey("StudentNumForAnalytics"))
            {
                // If the key is missing, NumberOfJoined keeps its default of 0.
                NumberOfJoined = parameters.GetValue<int>("StudentNumForAnalytics");
            }

            await RunSafe(FirtApiCall());
        }
    }
}
