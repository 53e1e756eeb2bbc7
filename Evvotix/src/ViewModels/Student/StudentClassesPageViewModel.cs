/*
 * Lists the classes the student belongs to and opens related pages. Every appearance fetches the
 * classes and replaces ViewModel with them. Tapping a class navigates to the class activity page
 * with the class under the "ClassItem" key, and the invite command opens the class search tab
 * page. Both navigations turn CanNavigate off while they run, which disables the two commands that
 * observe it.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.DTO;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Student;
using Evvotix.Views.Student;
using Evvotix.Views.TabTemplates;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Student
{
    public class StudentClassesPageViewModel : ViewModelBase
    {
        private readonly IStudentAddClassService _studentAddClassService;

        public DelegateCommand InviteNewClassCommand { get; set; }
        public DelegateCommand<ClassStudent> ClassActivityCommand { get; set; }

        private ObservableCollection<ClassStudent> viewModel;

        public ObservableCollection<ClassStudent> ViewModel
        {
            get => viewModel;
            set
            {
                // Compared by reference, so assigning a new collection always raises a change even
                // when its contents are the same.
                if (ReferenceEquals(ViewModel, value))
                {
                    return;
                }

                viewModel = value;
                RaisePropertyChanged(nameof(ViewModel));
            }
        }

        public override async void OnAppearing()
        {
            // Runs on every appearance, so the class list is fetched again each time the page
            // shows.
            await RunSafe(FirtApiCall());
        }

        public StudentClassesPageViewModel(
            INavigationService navigationService,
            IPageDialogService pageDialogService,
            Acr.UserDialogs.IUserDialogs pageDialog,
            ISettingsService settingsService,
            IStudentAddClassService studentAddClassService,
            IDialogService dialogService, ILoadingPageService lodingPageService
            )
            : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
        {
            _studentAddClassService = studentAddClassService;
            InviteNewClassCommand = new DelegateCommand(async () => { await OnInviteNewClassAsync(); }).ObservesCanExecute(() => CanNavigate);
            ClassActivityCommand = new DelegateCommand<ClassStudent>(async (item) => { await OnClassActivityAsync(item); }).ObservesCanExecute(() => CanNavigate);
        }

        private async Task OnClassActivityAsync(ClassStudent item)
        {
            CanNavigate = false;

            var navigationParams = new NavigationParameters();
            // The activity page's Initialize reads the class from this key.
            navigationParams.Add("ClassItem", item);

            await NavigationService.NavigateAsync(nameof(StudentClassActivityPage), navigationParams);
            CanNavigate = true;
        }

        private async Task OnInviteNewClassAsync()
        {
            CanNavigate = false;
            await NavigationService.NavigateAsync(nameof(ClassSearchTabPage));
            CanNavigate = true;
        }

        private async Task FirtApiCall()
        {
            try
            {
                var classDto = await _studentAddClassService.GETCLASSESS();

                // A non-zero error code leaves the current list in place, and any exception from
                // the call is caught and discarded, so a failed fetch keeps showing the previous
                // classes, or none.
                if (classDto.Error.ErrorCode == 0)
                    ViewModel = new ObservableCollection<ClassStudent>(classDto.ListStudentClass);
            }
            catch (Exception)
            {
            }
        }

    }
}
