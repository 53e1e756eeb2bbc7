/*
 * Loads the subject index for one subject of the current child user and exposes it through a
 * bindable property for the progress page. Initialize reads the subject id from the navigation
 * parameters and starts FetchFirstApi under a TaskMonitor. FetchFirstApi runs GetSubjectUnitList
 * through the base RunSafe wrapper. The result reaches the view only through CurrentSubjectIndex,
 * whose change notification updates the bindings.
 */
using System.Threading.Tasks;
using Acr.UserDialogs;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Student;
using Sharpnado.Tasks;


namespace Evvotix.ViewModels.Parent
{
    public class ViewSubjectProgressPageViewModel : ViewModelBase
    {
        protected readonly ISubjectIndexService _subjectIndexService;


        /// <summary>
        /// Backing field that stays null until a fetch assigns an index.
        /// </summary>
        private SubjectIndex currentSubjectIndex;
        public SubjectIndex CurrentSubjectIndex
        {
            get => currentSubjectIndex;
            set
            {
                // Assigning the same index again, or null over null, returns before
                // RaisePropertyChanged, so no notification fires.
                if (Equals(currentSubjectIndex, value)) return;
                currentSubjectIndex = value;
                RaisePropertyChanged(nameof(CurrentSubjectIndex));
            }
        }

        public ViewSubjectProgressPageViewModel(
            INavigationService navigationService,
            IPageDialogService pageDialogService,
            IUserDialogs pageDialog,
            ISettingsService settingsService,
            IDialogService dialogService,
            ILoadingPageService lodingPageService,
            ISubjectIndexService subjectIndexService)
            : base(
                  navigationService,
                  pageDialogService,
                  pageDialog,
                  settingsService,
                  dialogService,
                  lodingPageService)
        {
            _subjectIndexService = subjectIndexService;
        }

        public override void Initialize(INavigationParameters parameters)
        {
            // Falls back to an empty string when no SubjectId parameter was passed, and the
            // service is still called with it.
            var SubjectId = "";

            if (parameters.ContainsKey("SubjectId"))
            {
                SubjectId = parameters.GetValue<string>("SubjectId");
            }
            
            // Initialize is synchronous, so the fetch is handed to TaskMonitor instead of being
            // awaited, and the page carries on while it runs.
            TaskMonitor.Create(FetchFirstApi(SubjectId));

        }

        private async Task FetchFirstApi(string subjectId)
        {
            await RunSafe(GetSubjectUnitList(subjectId));
        }

        protected async Task GetSubjectUnitList(string _subjectId)
        {

            SubjectIndexDTO dto = await _subjectIndexService.GetSubjectIndex(CurrentChildUser.UserId, _subjectId);
            // The index is taken only when an Error object is present and its ErrorCode is 0. A
            // null Error returns early, and any other code leaves CurrentSubjectIndex unchanged.
            if (dto.Error is null)
            {
                return;
            }

            if (dto.Error.ErrorCode == 0)
            {
                CurrentSubjectIndex = dto.SubjectIndex;
              
            }
        }


    }


}
