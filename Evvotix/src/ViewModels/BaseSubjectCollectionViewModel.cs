/*
 * Lets a user pick a study year and a term, then tick subjects from that year's available list,
 * with ticks pre-set from the subjects already in OldSubjectList. Picking a year fetches its
 * subjects from the subject service, marks the matching ones and builds FilteredSubjects, narrowed
 * to the selected term if one is set. Picking a term refilters from the full list, and tapping a
 * subject flips its tick. Every handler clears CanNavigate while it works, which disables all the
 * commands until it is set again. A failed fetch shows a popup whose retry reruns the year
 * handler.
 */
using Acr.UserDialogs;
using NLog;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Rg.Plugins.Popup.Services;
using Evvotix.Helpers;
using Evvotix.Models;
using Evvotix.Models.Enums;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.LogService;
using Evvotix.Services.Interfaces.Parent;
using Evvotix.Validator.CustomDataAnnotation;
using Evvotix.ViewModels.Data;
using Evvotix.Views.PopUps;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Evvotix.ViewModels
{
    public class BaseSubjectCollectionViewModel : ViewModelBase
    {
        #region Commands
        private DelegateCommand<object> _FilterTermCommand;
        public DelegateCommand<object> FilterTermCommand
        {
            get => _FilterTermCommand;
            set
            {
                if (Equals(FilterTermCommand, value))
                    return;
                _FilterTermCommand = value;
                OnPropertyChanged(nameof(FilterTermCommand));
            }
        }

           
        #endregion
        #region Properties
        /// <summary>
        /// The olds subject list of the parent children
        /// </summary>
        private List<Subject> _oldSubjectList;
        /// <summary>
        /// Must be set before a year is chosen, since the year handler compares every available
        /// subject against it.
        /// </summary>
        public List<Subject> OldSubjectList
        {
            get => _oldSubjectList;
            set
            {
                if (Equals(OldSubjectList, value))
                    return;
                _oldSubjectList = value;
                OnPropertyChanged(nameof(OldSubjectList));
            }
        }
        private List<TermSubject> _availableSubjectList;
        public List<TermSubject> AvailableSubjectList
        {
            get => _availableSubjectList;
            set
            {
                if (Equals(AvailableSubjectList, value))
                    return;
                _availableSubjectList = value;
                OnPropertyChanged(nameof(AvailableSubjectList));
            }
        }


        private List<TermSubject> filteredSubjects;
        public List<TermSubject> FilteredSubjects
        {
            get => filteredSubjects;
            set
            {
                if (Equals(FilteredSubjects, value))
                    return;
                filteredSubjects = value;
                RaisePropertyChanged();
            }
        }
        
        private SupportedYearViewModel _supportedYearsViewModel;
        public SupportedYearViewModel SupportedYearsViewModel
        {
            get => _supportedYearsViewModel;
            set
            {
                if (Equals(_supportedYearsViewModel, value))
                    return;
                _supportedYearsViewModel = value;
                OnPropertyChanged(nameof(SupportedYearsViewModel));
            }
        }

        Models.SupportedYear _selectedSupportedYear;
        public Models.SupportedYear SelectedSupportedYear
        {
            get => _selectedSupportedYear;
            set
            {
                if (Equals(_selectedSupportedYear, value))
                    return;
                _selectedSupportedYear = value;
                RaisePropertyChanged();
            }
        }

        private Term _selectedTerm;
        public Term SelectedTerm
        {
            get => _selectedTerm;
            set
            {
                if (Equals(_selectedTerm, value))
                    return;
                _selectedTerm = value;
                OnPropertyChanged(nameof(SelectedTerm));
            }
        }

        #endregion

        #region Commands
        private DelegateCommand<Models.SupportedYear> _OnSupportedYearSelectedCommand;
        public DelegateCommand<Models.SupportedYear> OnSupportedYearSelectedCommand
        {
            get => _OnSupportedYearSelectedCommand;
            set
            {
                if (Equals(OnSupportedYearSelectedCommand, value))
                    return;
                _OnSupportedYearSelectedCommand = value;
                OnPropertyChanged(nameof(OnSupportedYearSelectedCommand));
            }
        }

        private DelegateCommand<Term> _OnFilterTermSelectedCommand;
        public DelegateCommand<Term> OnFilterTermSelectedCommand
        {
            get => _OnFilterTermSelectedCommand;
            set
            {
                if (Equals(OnFilterTermSelectedCommand, value))
                    return;
                _OnFilterTermSelectedCommand = value;
                OnPropertyChanged(nameof(OnFilterTermSelectedCommand));
            }
        }

        private DelegateCommand<object> _OnSubjectSelectedCommand;
        public DelegateCommand<object> OnSubjectSelectedCommand
        {
            get => _OnSubjectSelectedCommand;
            set
            {
                if (Equals(OnSubjectSelectedCommand, value))
                    return;
                _OnSubjectSelectedCommand = value;
                OnPropertyChanged(nameof(OnSubjectSelectedCommand));
            }
        }
        #endregion

        protected readonly ISubjectAddationService _subjectService;
        protected readonly ICloudLogService _logService;

        public BaseSubjectCollectionViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs userDialogs
            , ISettingsService settingsService , ISubjectAddationService subjectService , IDialogService dialogService, ILoadingPageService lodingPageService , ICloudLogService cloudLogService) : base(navigationService, pageDialogService,userDialogs , settingsService  , dialogService , lodingPageService)
        {
            _subjectService = subjectService;
            _logService = cloudLogService;
            SupportedYearsViewModel = new SupportedYearViewModel();

            // Each command observes CanNavigate, so it is disabled whenever a handler has cleared
            // that flag, which keeps a second tap from starting overlapping work.
            OnSupportedYearSelectedCommand = new DelegateCommand<Models.SupportedYear>(async (obj) => await OnSupportedYearCommandHandler(obj)).ObservesCanExecute(() => CanNavigate);

            OnFilterTermSelectedCommand = new DelegateCommand<Term>(OnFilterTermCommandHandler).ObservesCanExecute(() => CanNavigate);
            OnSubjectSelectedCommand = new DelegateCommand<object>(OnSubjectSelectedCommandHandler).ObservesCanExecute(() => CanNavigate);

            // Also serves as the retry action handed to the error popup in GetAvailabelSubjects.
            RefreshCommand = new DelegateCommand(async () => await RefereshHandler()).ObservesCanExecute(() => CanNavigate);
        }
        #region Command Handler
        private void OnSubjectSelectedCommandHandler(object obj)
        {
            CanNavigate = false;
            if (obj != null)
            {
               var subject = (obj as TermSubject);
                // Every entry sharing the tapped SubjectId is updated, so a subject listed under
                // more than one term changes together across terms.
                AvailableSubjectList.Where(x => x.SubjectId == subject.SubjectId).ToList().ForEach(x => x.IsChecked = !subject.IsChecked);
            }
            CanNavigate = true;
        }

        private async Task OnSupportedYearCommandHandler(Models.SupportedYear obj)
        {
            try
            {
                CanNavigate = false;
                if (obj != null)
                {
                    // Stored before the fetch because GetAvailabelSubjects reads the year_id from
                    // SelectedSupportedYear.
                    SelectedSupportedYear = obj;
                    await RunSafe(GetAvailabelSubjects());
                    // Ticks are derived, not kept: each available subject is ticked exactly when
                    // OldSubjectList holds a subject with the same id ignoring case, so "Ab" in
                    // the old list ticks "ab". A refresh recomputes every tick and overwrites
                    // ticks the user changed.
                    AvailableSubjectList.ForEach(av => av.IsChecked = OldSubjectList.Any(o => o.SubjectId.ToLower() == av.SubjectId.ToLower()));
                    // With no term selected, FilteredSubjects is the same list instance as
                    // AvailableSubjectList, so a tick change made through either is seen by both.
                    FilteredSubjects = AvailableSubjectList;
                    if (SelectedTerm != null)
                    {
                        // A term chosen earlier survives a change of year: the new year's subjects
                        // are narrowed to that term's id straight away.
                        FilteredSubjects = FilteredSubjects.Where(av => av.Term == SelectedTerm.TermId).ToList();
                    }
                }

                CanNavigate = true;
            }
            catch (Exception ex)
            {
                // Exceptions from loading are logged to the cloud log and not rethrown; the
                // finally block then re-enables the commands.
                _logService.LogError(ex);
            }
            finally
            {
                CanNavigate = true;
            }
        }
        private void OnFilterTermCommandHandler(Term obj)
        {
            CanNavigate = false;
            // Does nothing until a year has been loaded, since FilteredSubjects is null before
            // that.
            if (obj != null && FilteredSubjects != null)
            {
                SelectedTerm = obj;
                FilteredSubjects = AvailableSubjectList;
                // Filtering always starts from the full AvailableSubjectList, so switching from
                // term A to term B shows term B's subjects rather than an empty intersection.
                FilteredSubjects = FilteredSubjects.Where(av => av.Term == SelectedTerm.TermId).ToList();
            }
            CanNavigate = true;
        }
        private async Task RefereshHandler()
        {
            // The retry loads the chosen year again as choosing it does, checks and term filter included.
            await OnSupportedYearCommandHandler(SelectedSupportedYear);
        }
        #endregion

        private async Task GetAvailabelSubjects()
        {
            // The token source is never cancelled here, so the request runs until the service
            // returns.
            var tokenSource = new CancellationTokenSource();
            // The year goes to the service as a string, for example year_id 3 becomes "3".
            var subjectResponse = await _subjectService.GetAvailableTermSubject(SelectedSupportedYear.year_id.ToString()  , tokenSource.Token);
            // ErrorCode 0 is the only success case; the null-conditional lets a response without
            // an Error object fall through to the next branch instead of throwing.
            if (subjectResponse.Error?.ErrorCode == 0)
            {
                // Only a successful response replaces the list; on failure AvailableSubjectList
                // keeps what it held before, and the caller then ticks and filters that.
                AvailableSubjectList = subjectResponse.ListSubject;

            }
            else if (subjectResponse.Error == null)
            {
                // A missing Error and a non-zero ErrorCode show the same popup, whose retry is
                // wired to RefreshCommand, so retrying goes back through the year handler.
                GeneralConfirmationPopup generalMessagePopup = new GeneralConfirmationPopup("حدث خطأ .. يرجي المحاولة لاحقاً", GeneralTextType.Default, string.Empty, false, "اعادة المحاولة", true, null, RefreshCommand);
                await PopupNavigation.Instance.PushAsync(generalMessagePopup);


            }
            else if (subjectResponse.Error.ErrorCode != 0)
            {
                GeneralConfirmationPopup generalMessagePopup = new GeneralConfirmationPopup("حدث خطأ .. يرجي المحاولة لاحقاً", GeneralTextType.Default, string.Empty, false, "اعادة المحاولة", true, null, RefreshCommand);
                await PopupNavigation.Instance.PushAsync(generalMessagePopup);

            }
        }
    }
}
