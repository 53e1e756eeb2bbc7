/*
 * Loads a student's per-subject progress for the current term and lets the user switch the subject
 * shown. Initialize picks the user id from the signed-in student or from the parent's selected
 * child, then InitializeSubjectProgress calls FirtApiCall to fill SujectIndexTermList and selects
 * its first entry. SubjectChangedCommmand runs SubjectChanged, which either shows the chosen entry
 * directly or first fetches its units through GetSubjectUnitList, which writes
 * CurrentSujectIndexTerm. SubjectChanged then moves the IsChecked flag to the chosen entry.
 * Subclasses share this state and may call FirtApiCall on their own.
 */
using Acr.UserDialogs;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Parent;
using Evvotix.Services.Interfaces.Student;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Report
{
    public class BaseSubjectProgressViewModel : ReportPageViewModelBase
    {
        protected readonly ISubjectProgressService _subjectProgressService;
        protected readonly ISubjectIndexService _subjectIndexService;
        protected string StudentId;

        private ICommand _SubjectChangedCommmand;
        public ICommand SubjectChangedCommmand
        {
            get => _SubjectChangedCommmand;
            set
            {
                if (object.Equals(_SubjectChangedCommmand, value))
                    return;

                _SubjectChangedCommmand = value;
                OnPropertyChanged(nameof(SubjectChangedCommmand));
            }
        }

        private ObservableCollection<SubjectIndex> subjectIndex;
        public ObservableCollection<SubjectIndex> SubjectIndex
        {
            get { return subjectIndex; }
            set
            {
                if (object.Equals(this.SubjectIndex, value))
                    return;

                subjectIndex = value;
                this.RaisePropertyChanged("SubjectIndex");
            }
        }

        private SubjectIndex subjectSelectedItem;
        public SubjectIndex SubjectSelectedItem
        {
            get { return subjectSelectedItem; }
            set
            {
                if (object.Equals(subjectSelectedItem, value))
                    return;

                subjectSelectedItem = value;
                this.RaisePropertyChanged("SubjectSelectedItem");
            }
        }

        private string selectedSubjectId;
        public string SelectedSubjectId
        {
            get { return selectedSubjectId; }
            set
            {
                if (string.Equals(this.selectedSubjectId, value, StringComparison.Ordinal))
                    return;

                selectedSubjectId = value;
                this.RaisePropertyChanged("SelectedSubjectId");
            }
        }

        private string userId;
        public string UserId
        {
            get { return userId; }
            set
            {
                if (string.Equals(this.userId, value, StringComparison.Ordinal))
                    return;

                userId = value;
                this.RaisePropertyChanged("UserId");
            }
        }

        private ObservableCollection<SubjectIndexTerm> sujectIndexTermList;
        public ObservableCollection<SubjectIndexTerm> SujectIndexTermList
        {
            get { return sujectIndexTermList; }
            set
            {
                if (object.Equals(this.SujectIndexTermList, value))
                    return;

                sujectIndexTermList = value;
                this.RaisePropertyChanged("SujectIndexTermList");
            }
        }

        private SubjectIndexTerm currentSujectIndexTerm;
        public SubjectIndexTerm CurrentSujectIndexTerm
        {
            get { return currentSujectIndexTerm; }
            set
            {
                if (object.Equals(currentSujectIndexTerm, value))
                    return;

                currentSujectIndexTerm = value;
                this.RaisePropertyChanged("CurrentSujectIndexTerm");
            }
        }

        public BaseSubjectProgressViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs pageDialog,
            ISubjectProgressService subjectProgressService, ISubjectIndexService subjectIndexService, ISettingsService settingsService, IDialogService dialogService, ILoadingPageService loadingdialogService) : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, loadingdialogService)
        {

            _subjectProgressService = subjectProgressService;
            _subjectIndexService = subjectIndexService;
            // The view binds this command with a SubjectIndexTerm parameter; inside SubjectChanged
            // only the unit fetch is wrapped in RunSafe.
            SubjectChangedCommmand = new Command<SubjectIndexTerm>(async (SubjectIndexTerm item) => await SubjectChanged(item));
        }

        /// <summary>
        /// Only the Student and Parent roles set UserId. For any other role UserId keeps its
        /// previous value, which is null on a fresh instance, and FirtApiCall sends that value.
        /// </summary>
        public override async void Initialize(INavigationParameters parameters)
        {
            if (CurrentUser.UserRole == UserRole.Student)
            {
                UserId = CurrentUser.UserId;
            }

            if (CurrentUser.UserRole == UserRole.Parent)
            {
                UserId = CurrentChildUser.UserId;
            }

            // UserId must be set before this runs, because FirtApiCall sends it with the term
            // request.
            await RunSafe(InitializeSubjectProgress());

        }

        /// <summary>
        /// Selects the first term entry once the list has loaded. A null list, left by a failed or
        /// rejected request, or an empty list leaves CurrentSujectIndexTerm unchanged.
        /// </summary>
        protected async Task InitializeSubjectProgress()
        {
            await FirtApiCall();
            if (SujectIndexTermList == null)
                return;

            if (SujectIndexTermList.Count > 0)
            {
                CurrentSujectIndexTerm = SujectIndexTermList[0];
                // IsChecked marks the entry as chosen; SubjectChanged clears it again when another
                // entry is picked.
                CurrentSujectIndexTerm.IsChecked = true;
            }
        }
        /// <summary>
        /// Replaces SujectIndexTermList only when the response has an Error object whose ErrorCode
        /// is 0. Any other code, a null Error or an exception leaves the previous list in place.
        /// The exception is not rethrown, so a RunSafe caller sees no failure.
        /// </summary>
        protected async Task FirtApiCall()
        {
            try
            {
                SubjectTermProgressDTO Res = await _subjectProgressService.GetSubjectIndexTermProgress(UserId, CurrentTerm);

                if (Res.Error != null)
                {
                    if (Res.Error.ErrorCode == 0)
                    {
                        SujectIndexTermList = new ObservableCollection<SubjectIndexTerm>(Res.SubjectIndex);
                    }
                }
            }
            catch (Exception)
            {


            }
        }

        protected async Task SubjectChanged(SubjectIndexTerm item)
        {
            if (item != null)
            {
                // An entry that arrived without units has them fetched by subject id before it can
                // be shown.
                if (item.ListUnit.Count == 0)
                {
                    // Saving the shown term lets the check below tell a freshly fetched term from
                    // the old one. Copying the units into item means a later tap on the same entry
                    // takes the else branch and makes no second request.
                    var previousSujectIndexTerm = CurrentSujectIndexTerm;
                    await RunSafe(GetSubjectUnitList(item.SubjectId));
                    // GetSubjectUnitList sets CurrentSujectIndexTerm, so its units are copied back
                    // into the list item; if that call fails nothing is copied.
                    if (CurrentSujectIndexTerm != null && !ReferenceEquals(CurrentSujectIndexTerm, previousSujectIndexTerm))
                        item.ListUnit = CurrentSujectIndexTerm.ListUnit;
                }
                else
                {
                    // Units that came with the term report: the chosen subject is shown as it is.
                    CurrentSujectIndexTerm = item;
                }

                // Exactly one flag pattern results: each entry that matches item by == is set true
                // and every other entry is set false. This runs whether or not the fetch above
                // succeeded.
                foreach (var IndexItem in SujectIndexTermList)
                {
                    if (IndexItem == item)
                    {
                        IndexItem.IsChecked = true;
                    }
                    else
                    {
                        IndexItem.IsChecked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Requests the full term data for one subject. When the response has an Error object with
        /// ErrorCode 0, that data becomes CurrentSujectIndexTerm. Exceptions are not caught here;
        /// they reach the RunSafe wrapper in SubjectChanged.
        /// </summary>
        protected async Task GetSubjectUnitList(string _subjectId)
        {
            var res = await _subjectIndexService.GetSubjectIndexTerm(UserId, _subjectId);

            if (res.Error != null)
            {
                if (res.Error.ErrorCode == 0)
                {
                    CurrentSujectIndexTerm = res.SubjectIndex;
                }
            }
        }
    }
}
