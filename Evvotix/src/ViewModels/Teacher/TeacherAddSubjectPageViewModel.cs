/*
 * Lets a teacher change which subjects they teach. Initialize records the subjects already
 * assigned, passed in through navigation parameters. The update command compares that list with
 * the checked state of FilteredSubjects and builds two semicolon-joined id strings, one for
 * subjects to add and one for subjects to remove. It sends both in one EditTeacherSubjects call
 * and shows a popup chosen by the response's ErrorCode. CanNavigate is shared with the base class
 * and gates the command while a request runs.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Models.Enums;
using Evvotix.Services;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.Parent;
using Evvotix.Services.Interfaces.Teacher;
using Evvotix.Views.PopUps;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Evvotix.ViewModels.Teacher
{
    public class TeacherAddSubjectPageViewModel : BaseSubjectCollectionViewModel
    {
        private readonly ITeacherServices _teacherServices;

        private DelegateCommand onUpdateCommand;
        public DelegateCommand OnUpdateCommand
        {
            get => onUpdateCommand;
            set
            {
                if (Equals(onUpdateCommand, value))
                {
                    return;
                }

                onUpdateCommand = value;
                OnPropertyChanged();
            }
        }

        private DelegateCommand onSuccessEdit;
        public DelegateCommand OnSuccessEdit
        {
            get => onSuccessEdit;
            set
            {
                if (Equals(onSuccessEdit, value))
                {
                    return;
                }

                onSuccessEdit = value;
                OnPropertyChanged();
            }
        }
        public TeacherAddSubjectPageViewModel(
            INavigationService navigationService,
            IPageDialogService pageDialogService,
            IUserDialogs userDialogs,
            ISettingsService settingsService,
            ISubjectAddationService subjectService,
            IDialogService dialogService,
            ILoadingPageService lodingPageService,
            ITeacherServices teacherServices,
            ICloudLogService cloudLogService) :
            base(navigationService, pageDialogService,
                userDialogs, settingsService, subjectService, dialogService, lodingPageService, cloudLogService)
        {
            _teacherServices = teacherServices;

            // ObservesCanExecute re-evaluates the command whenever CanNavigate changes, so
            // clearing it in the handler greys out the button.
            OnUpdateCommand = new DelegateCommand(async () => await OnUpdateHandler()).ObservesCanExecute(() => CanNavigate);
        }

        private async Task OnUpdateHandler()
        {
            // Disabled for the length of the request so a second tap cannot send the same
            // add/remove lists again.
            CanNavigate = false;
            await RunSafe(AddOrEditSubjects());
            CanNavigate = true;
        }

        private async Task AddOrEditSubjects()
        {
            var tokenSource = new CancellationTokenSource();
            // Example: old {1, 2}, with 2 and 3 checked and 1 unchecked, gives new "3" and remove
            // "1". Subject 2 appears in neither list.
            var newSubjectList = string.Join(";", FilteredSubjects
                .Where(f => !OldSubjectList.Any(o => f.SubjectId == o.SubjectId) && f.IsChecked).Select(av => av.SubjectId));
            // An old subject with no entry in FilteredSubjects is never put in the remove list,
            // because Any needs a matching unchecked entry.
            var removeSubjectList = string.Join(";", OldSubjectList
                .Where(o => FilteredSubjects.Any(f => f.SubjectId == o.SubjectId && !f.IsChecked)).Select(av => av.SubjectId));
            var response = await _teacherServices.EditTeacherSubjects(newSubjectList, removeSubjectList, tokenSource.Token);

            // A null response shows no popup, so the user gets no feedback.
            if (response != null)
            {
                if (response.ErrorCode == 0)
                {
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new GeneralConfirmationPopup("تم التعديل بنجاح",
                        GeneralTextType.Default, string.Empty, false, string.Empty, false,
                        null, null, null, null, "حسناً"), false);
                }

                // Any non-zero ErrorCode shows the same generic error popup.
                if (response.ErrorCode != 0)
                {
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new GeneralConfirmationPopup("حدث خطأ .. يرجي المحاولة لاحقاً",
                                GeneralTextType.Default, string.Empty, false, string.Empty, false,
                                null, null, null, null, "حسناً"), false);
                }
            }
        }

        public override void Initialize(INavigationParameters parameters)
        {
            // Without this key, OldSubjectList keeps whatever value it already had, and every
            // checked subject counts as new.
            if (parameters.ContainsKey("OldSubjectListFromTeacher"))
            {
                var oldSubjets = parameters.GetValue<ObservableCollection<Subject>>("OldSubjectListFromTeacher");
                // ToList copies the items into a new list, so later changes to the passed
                // collection do not shift the comparison baseline.
                this.OldSubjectList = oldSubjets.ToList();
            }
        }
    }
}
