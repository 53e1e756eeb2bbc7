/*
 * Loads the per-student results of one quiz activity and lets the page narrow them by class and
 * open a result or assignment in detail. `Initialize` reads the activity from the navigation
 * parameters and fetches its results. The results are appended to the `ViewModel` master list,
 * which starts with a single entry whose `ClassId` is 0, and are copied into `Filters`, the list
 * the page shows. The class-change command rebuilds `Filters` from `ViewModel`. The two selection
 * commands pass the activity and the chosen entry to another page, and clear `CanNavigate` while
 * doing so.
 */
using Acr.UserDialogs;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Evvotix.Models;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Teacher;
using Evvotix.ViewModels.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Evvotix.ViewModels.Teacher
{
	public class TeacherQuizResultPageViewModel : ViewModelBase
	{
		ITeacherQuizService _teacherQuizServiceField;
		public ITeacherQuizService _teacherQuizService
		{
			get { return _teacherQuizServiceField; }
			set
			{
				if (object.Equals(_teacherQuizServiceField, value))
					return;
				_teacherQuizServiceField = value;
				OnPropertyChanged();
			}
		}

		DelegateCommand<object> _SelectedClassChangedCmd;
		public DelegateCommand<object> SelectedClassChangedCommand
		{
			get { return _SelectedClassChangedCmd; }
			set
			{
				if (object.Equals(_SelectedClassChangedCmd, value))
					return;
				_SelectedClassChangedCmd = value;
				OnPropertyChanged();
			}
		}

		DelegateCommand<object> _OnSelectedQuizCommand;
		public DelegateCommand<object> OnSelectedQuizCommand
		{
			get { return _OnSelectedQuizCommand; }
			set
			{
				if (object.Equals(_OnSelectedQuizCommand, value))
					return;
				_OnSelectedQuizCommand = value;
				OnPropertyChanged();
			}
		}

		DelegateCommand<QuizResultViewModel> _OnSelectedAssigmentCommand;
		public DelegateCommand<QuizResultViewModel> OnSelectedAssigmentCommand
		{
			get { return _OnSelectedAssigmentCommand; }
			set
			{
				if (object.Equals(_OnSelectedAssigmentCommand, value))
					return;
				_OnSelectedAssigmentCommand = value;
				OnPropertyChanged();
			}
		}

		QuizActivity _quizActivity;
		public QuizActivity QuizActivity
		{
			get => _quizActivity;
			set
			{
				if (object.Equals(_quizActivity, value))
					return;
				_quizActivity = value;
				RaisePropertyChanged(nameof(QuizActivity));
			}
		}

		/// <summary>
		/// Master list, never replaced after construction. It keeps the `ClassId` 0 entry at index
		/// 0, followed by the fetched results.
		/// </summary>
		ObservableRangeCollection<QuizResultViewModel> _viewModel;
		public ObservableRangeCollection<QuizResultViewModel> ViewModel
		{
			get => _viewModel;
			set
			{
				if (object.Equals(_viewModel, value))
					return;
				_viewModel = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// The list actually shown. It is rebuilt as a new collection on each filter change, and it
		/// stays null until the first successful load.
		/// </summary>
		ObservableCollection<QuizResultViewModel> _filters;
		public ObservableCollection<QuizResultViewModel> Filters
		{
			get => _filters;
			set
			{
				if (object.Equals(_filters, value))
					return;
				_filters = value;
				RaisePropertyChanged(nameof(Filters));
			}
		}

		QuizResultViewModel filterSelectedItem;
		public QuizResultViewModel FilterSelectedItem
		{
			get => filterSelectedItem;
			set
			{
				if (object.Equals(filterSelectedItem, value))
					return;
				filterSelectedItem = value;
				RaisePropertyChanged(nameof(FilterSelectedItem));
			}
		}

		public TeacherQuizResultPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs userDialogs,
				ISettingsService settingsService, ITeacherQuizService teacherQuizService, IDialogService dialogService, ILoadingPageService lodingPageService) :
				base(navigationService, pageDialogService, userDialogs, settingsService, dialogService, lodingPageService)
		{
			_teacherQuizService = teacherQuizService;
			// All three commands observe `CanNavigate`, so setting it to false in any handler
			// disables every command until that navigation completes.
			SelectedClassChangedCommand = new DelegateCommand<object>((item) =>
			{
				OnSelectedClassChangedHandler(item);
			}).ObservesCanExecute(() => CanNavigate);

			OnSelectedQuizCommand = new DelegateCommand<object>(async (item) =>
			{
				await OnSelectedQuizHandler(item);
			}).ObservesCanExecute(() => CanNavigate);

			OnSelectedAssigmentCommand = new DelegateCommand<QuizResultViewModel>(async (item) =>
			{
				await OnSelectedAssigmentHandler(item);
			}).ObservesCanExecute(() => CanNavigate);


			// The `ClassId` 0 entry acts as the "no class filter" choice.
			// `OnSelectedClassChangedHandler` treats `ClassId` 0 as "show everything except this
			// entry".
			ViewModel = new ObservableRangeCollection<QuizResultViewModel>()
			{
				new QuizResultViewModel(){ ClassId = 0, ClassName = "الكل" }
			};
		}

		private async Task OnSelectedQuizHandler(object item)
		{
			if (item == null)
				return;
			// Disables the commands so a second tap cannot start another navigation while this one
			// is awaited. `CanNavigate` is restored only after `NavigateAsync` returns.
			CanNavigate = false;
			// An argument that is not a `QuizResultViewModel` becomes null here, and navigation
			// still proceeds with a null `QuizResult`.
			var temp = item as QuizResultViewModel;
			var navParams = new NavigationParameters();
			navParams.Add("QuizActivity", QuizActivity);
			navParams.Add("QuizResult", temp);
			await NavigationService.NavigateAsync("ShowQuizActivtyDetailsPage", navParams);
			CanNavigate = true;
		}

		/// <summary>
		/// The argument is used only for the null check. The filter key is read from
		/// `FilterSelectedItem`, so that binding must already hold the new selection when the
		/// command fires.
		/// </summary>
		private void OnSelectedClassChangedHandler(object item)
		{
			if (item == null)
				return;

			List<QuizResultViewModel> temp;
			// Example: with `ViewModel` holding entries with `ClassId` 0, 3, 3 and 5, choosing
			// class 5 leaves one entry, and choosing `ClassId` 0 leaves the three real results.
			if (FilterSelectedItem.ClassId == 0)
			{
				temp = ViewModel.Where(c => c.ClassId !=
						FilterSelectedItem.ClassId).ToList();
				Filters = new ObservableCollection<QuizResultViewModel>(temp);
				return;
			}

			temp = ViewModel.Where(c => c.ClassId ==
					FilterSelectedItem.ClassId).ToList();
			Filters = new ObservableCollection<QuizResultViewModel>(temp);
		}

		async Task FirstApiCall(int activityId)
		{
			var slider = await _teacherQuizService.GetTeacherActivityResult(activityId);
			// Only an error code of 0 fills the lists. Any other code leaves `ViewModel` with just
			// its seed entry and `Filters` unchanged.
			if (slider.Error.ErrorCode == 0)
			{
				// `AddRange` appends after the seed entry rather than replacing it, so repeated
				// loads would accumulate results in `ViewModel`.
				ViewModel.AddRange(slider.ListStudentResult, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
				Filters = new ObservableCollection<QuizResultViewModel>(slider.ListStudentResult);
			}
		}

		/// <summary>
		/// `async void`, so navigation does not wait for the load; the lists fill whenever the
		/// service call completes. A missing parameter yields null and nothing is fetched.
		/// </summary>
		public override async void Initialize(INavigationParameters parameters)
		{
			QuizActivity = parameters.GetValue<QuizActivity>("QuizActivity");
			if (QuizActivity != null)
			{
				await RunSafe(FirstApiCall(QuizActivity.ActivityId));
			}
		}

		private async Task OnSelectedAssigmentHandler(QuizResultViewModel item)
		{
			if (item == null)
				return;
			// Same guard as in `OnSelectedQuizHandler`, but the selected result goes under the
			// assignment key, with the quiz activity as its companion parameter.
			CanNavigate = false;
			var navParams = new NavigationParameters();
			navParams.Add("AssignmentDetailsActivity", item);
			navParams.Add("TeacherAssignmentActivity", QuizActivity);
			await NavigationService.NavigateAsync("StudentAssignmentDetailPage", navParams);
			CanNavigate = true;
		}
	}
}
