using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using ReactiveUI;
using Evvotix.Models;
using Evvotix.Services.Interfaces;

namespace Evvotix.ViewModels
{
    /// <summary>
    /// Base of the screens' view models: ReactiveViewModelBase's services and lifecycle, with the
    /// BindableBase-style notification the screens call, the signed-in user, and the navigation
    /// guard their commands observe.
    /// </summary>
    public class ViewModelBase : ReactiveViewModelBase
    {
        /// <summary>
        /// The signed-in user, set by the navigation handlers after log in or at start.
        /// </summary>
        public static User _currentUser;

        public ViewModelBase(INavigationService navigationService,
            IPageDialogService pageDialogService,
            IUserDialogs pageDialog,
            ISettingsService settingsService,
            IDialogService dialogService,
            ILoadingPageService loadingdialogService)
            : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, loadingdialogService)
        {
        }

        public ViewModelBase()
        {
        }

        private bool canNavigate = true;
        /// <summary>
        /// False while a command runs, so a second tap waits.
        /// </summary>
        public bool CanNavigate
        {
            get => canNavigate;
            set => SetProperty(ref canNavigate, value);
        }

        public User CurrentUser
        {
            get => _currentUser;
            set
            {
                _currentUser = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// The child a parent is looking at.
        /// </summary>
        public User CurrentChildUser => (_currentUser as ParentUser)?.Child;

        private ValidationErrorViewModel validationError = new ValidationErrorViewModel();
        public ValidationErrorViewModel ValidationError
        {
            get => validationError;
            set => SetProperty(ref validationError, value);
        }

        private DelegateCommand refreshCommand;
        public DelegateCommand RefreshCommand
        {
            get => refreshCommand;
            set => SetProperty(ref refreshCommand, value);
        }

        private DelegateCommand backCommand;
        /// <summary>
        /// The title bars' back button (AppFrame's BackCommand): one page back.
        /// </summary>
        public DelegateCommand BackCommand => backCommand ??= new DelegateCommand(async () => await NavigationService.GoBackAsync());

        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;

            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            IReactiveObjectExtensions.RaisePropertyChanged(this, propertyName);
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            RaisePropertyChanged(propertyName);
        }

        protected void OnPropertyChanged<T>(Expression<Func<T>> property)
        {
            RaisePropertyChanged(((MemberExpression)property.Body).Member.Name);
        }

        /// <summary>
        /// Keeps the child the parent chose, for the child's pages.
        /// </summary>
        protected void AddRelativeChildToParent(User child)
        {
            if (_currentUser is ParentUser parent)
                parent.Child = child;
        }

        /// <summary>
        /// Returns to the home of the given role (1 student, 2 parent, 3 teacher).
        /// </summary>
        protected async Task NavigationHomeByRoleIdAsync(int roleId)
        {
            switch (roleId)
            {
                case UserRole.PARENT:
                    await NavigationService.NavigateAsync("/NavigationPage/ParentHomeTabPage");
                    break;
                case UserRole.TEACHER:
                    await NavigationService.NavigateAsync("/NavigationPage/TeacherHomeTabPage");
                    break;
                default:
                    await NavigationService.NavigateAsync("/NavigationPage/StudentHomeTabPage");
                    break;
            }
        }
    }
}
