/*
 * Runs a parent's form for sending a question about one child and one subject, starting from a
 * child list passed in through navigation. Choosing a child stores its id on the form model and
 * loads the subjects for the selected child's study year. Choosing a subject stores its id on the
 * form model. Submitting checks the form model, then sends its fields with the current user id and
 * the child's data to the parent service. A failed subject load offers a retry popup bound to
 * RefreshCommand, and a successful send shows a popup whose decline action navigates back.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Evvotix.Models;
using Evvotix.Models.Enums;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Parent;
using Evvotix.ViewModels.Data;
using Evvotix.Views.PopUps;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Error = Evvotix.Models.Error;

namespace Evvotix.ViewModels.Parent
{
    public class AskEvvotixFormViewModel : ViewModelBase
    {
        #region -- Private helpers --
        private readonly IParentStudentService _parentService;
        private readonly IBaseSubjectService<DTO.AvailableSubjectDTO> _subjectService;

        #endregion

        #region -- Public properties --

        private ObservableCollection<User> childList;
        public ObservableCollection<User> ChildList
        {
            get => childList;
            set
            {
                // Assigning the same collection again returns early, so bound views get no extra
                // PropertyChanged.
                if (Equals(ChildList, value))
                {
                    return;
                }

                childList = value;
                RaisePropertyChanged();
            }
        }

        private ObservableCollection<Subject> subjectList;
        public ObservableCollection<Subject> SubjectList
        {
            get => subjectList;
            set
            {
                if (Equals(SubjectList, value))
                {
                    return;
                }

                subjectList = value;
                RaisePropertyChanged();
            }
        }

        private AskEvvotixViewModel viewModel;
        public AskEvvotixViewModel ViewModel
        {
            get => viewModel;
            set
            {
                if (Equals(viewModel, value))
                {
                    return;
                }

                viewModel = value;
                RaisePropertyChanged();
            }
        }

        public DelegateCommand<object> ChildChoiceCommand { get; set; }
        public DelegateCommand<object> SubjectChoiceCommand { get; set; }
        public DelegateCommand SubmitFormCommand { get; set; }

        private User selectedChild;
        public User SelectedChild
        {
            get => selectedChild;
            set
            {
                if (Equals(selectedChild, value))
                {
                    return;
                }

                selectedChild = value;
                RaisePropertyChanged();
            }
        }

        private Subject selectedSubject;
        public Subject SelectedSubject
        {
            get => selectedSubject;
            set
            {
                if (Equals(selectedSubject, value))
                {
                    return;
                }

                selectedSubject = value;
                RaisePropertyChanged();
            }
        }

        public DelegateCommand NavigatebackCommand { get; set; }
        #endregion

        #region -- Overrided methods --

        public AskEvvotixFormViewModel(INavigationService navigationService, IPageDialogService pageDialogService,
            IUserDialogs pageDialog, ISettingsService settingsService, Prism.Services.Dialogs.IDialogService dialogService, ILoadingPageService lodingPageService,
            IParentStudentService parentService, IBaseSubjectService<DTO.AvailableSubjectDTO> baseSubjectService)
            : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            _parentService = parentService;
            _subjectService = baseSubjectService;

            // One form model lives for the page's lifetime: the choice handlers write ChildId and
            // SubjectId into it, and Submit reads Address, Text and SubjectId from it.
            ViewModel = new AskEvvotixViewModel();

            ChildChoiceCommand = new DelegateCommand<object>(async (item) =>
            {
                await ChildChoiceHandler(item);
            });
            SubjectChoiceCommand = new DelegateCommand<object>((item) =>
            {
                SubjectChoiceHandler(item);
            });
            SubmitFormCommand = new DelegateCommand(async () =>
            {
                await SubmitFormHandler();
            });

            NavigatebackCommand = new DelegateCommand(async () =>
            {
                await NavigatebackHandler();
            });

            // RefreshCommand is set here so the failure popup in FetchStudentSubject can use it as
            // its retry action.
            RefreshCommand = new DelegateCommand(async () =>
            {
                await RefreshHandler();
            });
        }

        async Task RefreshHandler()
        {
            await RunSafe(FetchStudentSubject());
        }

        async Task ChildChoiceHandler(object item)
        {
            if (item != null)
            {
                // The item is expected to be a User, since its UserId is read on the next line.
                var selectedChild = item as User;
                ViewModel.ChildId.Value = selectedChild.UserId;

                // The load uses SelectedChild's study year, not the item passed in, so
                // SelectedChild must already hold a child when this runs.
                await RunSafe(FetchStudentSubject());
                
            }
        }
        void SubjectChoiceHandler(object item)
        {
            if (item != null)
            {
                var selectedSubject = item as Subject;
                ViewModel.SubjectId.Value = selectedSubject.SubjectId;
            }
        }

        public override void Initialize(INavigationParameters parameters)
        {
            // Without the key, ChildList keeps its current value.
            if (parameters.ContainsKey("ChildList"))
            {
                var childList = parameters.GetValue<ObservableCollection<User>>("ChildList");
                ChildList = childList;
            }
        }

        public async Task FetchStudentSubject()
        {
            // A fresh source is made per call and is never cancelled here, so the request runs to
            // completion.
            CancellationTokenSource cts = new CancellationTokenSource();
            // The study year is turned into text by concatenation, so a year of 3 is sent as "3".
            var fetchstudentSub = await _subjectService.GETAVAILABLESUBJECTS(SelectedChild.StudingYear + "", cts.Token);

            // Success needs a response with a non-null Error whose ErrorCode is 0. A null
            // response, a missing Error, or any other code all show the retry popup instead.
            if (fetchstudentSub == null || fetchstudentSub.Error == null || fetchstudentSub.Error.ErrorCode != 0)
            {
                //unExpectingError
                var popup = new GeneralConfirmationPopup("حدث خطأ .. يرجي المحاولة لاحقاً"
                    , GeneralTextType.Default, string.Empty, showConfirmtext: false,
                     declineText: "اعادة المحاولة", showDeclinetext: true, declineCommand: RefreshCommand);
                // The popup is pushed without animation, and returning here leaves the previous
                // SubjectList in place.
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(popup, false);
                return;
            }

            if (fetchstudentSub.Error.ErrorCode == 0)
            {
                // The whole collection is replaced rather than updated in place, which raises a
                // single PropertyChanged.
                SubjectList = new ObservableCollection<Subject>(fetchstudentSub.ListSubject);
            }

        }



        async Task SubmitFormHandler()
        {
            // An invalid form does nothing here, and no request is sent.
            if (ViewModel.IsValid())
            {
                await RunSafe(Submit());
            }
        }
        async Task NavigatebackHandler()
        {
            // Also the decline action of the popup shown after a successful send.
            await NavigationService.GoBackAsync();
            
        }

        async Task Submit()
        {
            CancellationTokenSource cts = new CancellationTokenSource();
            // viewModel and ViewModel refer to the same form model. The study year goes out as a
            // number here, unlike the text sent when loading subjects.
            Error updateStatus = await _parentService.AskEvvoTix(CurrentUser.UserId, ViewModel.Address.Value, SelectedChild.StudingYear, viewModel.SubjectId.Value, ViewModel.Text.Value, SelectedChild.FullName, cts.Token);

            // Only code 0 shows the popup. Any other code returns without a message or navigation.
            if (updateStatus.ErrorCode == 0)
            {
                //Popup
                var popup = new GeneralConfirmationPopup($"شكرا .... تم الارسال"
                        , GeneralTextType.Default, string.Empty
                        , declineCommand: NavigatebackCommand);
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(popup, false);
                return;
            }
        }

        #endregion

    }
}
