/*
 * Shows one subject received through navigation and offers two commands: one opens the subject's
 * `TeacherGuide` URL in a static content page, the other opens the subject's plan table.
 * `Initialize` must have stored a subject under the key "subject" before either command runs. Both
 * commands read `Subject` directly and clear `CanNavigate` while their navigation is awaited.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Teacher
{
	public class TeacherSubjectHomePageViewModel : ViewModelBase
	{
		private Subject _Subject;
		public Subject Subject
		{
			get { return _Subject; }
			set
			{
				if (object.Equals(_Subject, value))
					return;
				// The equality check above returns early for an unchanged value. `SetProperty`
				// then stores the field and raises the change notification itself.
				this.SetProperty(ref _Subject, value);
			}
		}

		DelegateCommand _EBookCmd;
		public DelegateCommand EBookCommand
		{
			get { return _EBookCmd; }
			set
			{
				if (object.Equals(_EBookCmd, value))
					return;
				_EBookCmd = value;
				OnPropertyChanged();
			}
		}

		DelegateCommand _TimeLineCmd;
		public DelegateCommand TimeLineCommand
		{
			get { return _TimeLineCmd; }
			set
			{
				if (object.Equals(_TimeLineCmd, value))
					return;
				_TimeLineCmd = value;
				OnPropertyChanged();
			}
		}

		public TeacherSubjectHomePageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs userDialogs,
				ISettingsService settingsService, IDialogService dialogService, ILoadingPageService lodingPageService) :
				base(navigationService, pageDialogService, userDialogs, settingsService, dialogService, lodingPageService)
		{
			// Both commands observe `CanNavigate`, so they are disabled together whenever either
			// navigation is in progress.
			EBookCommand = new DelegateCommand(async () =>
			{
				await EBookNavigation();
			}).ObservesCanExecute(() => CanNavigate);

			TimeLineCommand = new DelegateCommand(async () =>
			{
				await TimeLineNavigation();
			}).ObservesCanExecute(() => CanNavigate);

		}

		private async Task EBookNavigation()
		{
			NavigationParameters param = new NavigationParameters();
			// The target page receives only the guide URL, not the whole subject.
			param.Add("Url", Subject.TeacherGuide);
			// Cleared before navigating and restored after `NavigateAsync` returns, so repeated
			// taps cannot push the page twice.
			CanNavigate = false;
			await NavigationService.NavigateAsync("StaticContentPage", param);
			CanNavigate = true;
		}

		private async Task TimeLineNavigation()
		{
			NavigationParameters param = new NavigationParameters();
			param.Add("Subject", Subject);
			CanNavigate = false;
			await NavigationService.NavigateAsync("SubjectPlanTablePage", param);
			CanNavigate = true;
		}

		public override void Initialize(INavigationParameters parameters)
		{
			// A missing key leaves any previously held subject in place instead of overwriting it
			// with null.
			Subject subject = parameters.GetValue<Subject>("subject");
			if (subject != null)
			{
				Subject = subject;
			}
		}
	}
}
