/*
 * Fetches the activities of one teacher class and exposes them as `StudentActivities` for the page
 * to list. `Initialize` runs the fetch only when the class arrives under the key
 * "ClassObjectFromClassDetailsPage". A failed or unsuccessful call shows an error popup instead of
 * data. That popup's confirm action is `RefreshCommand`.
 */
using Acr.UserDialogs;
using Prism.Navigation;
using Prism.Services;
using Prism.Services.Dialogs;
using Rg.Plugins.Popup.Services;
using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.DTO.Teacher;
using Listactivity = Evvotix.DTO.Listactivity;
using Evvotix.Models.Enums;
using Evvotix.Services.Interfaces;
using Evvotix.Services.Interfaces.Parent;
using Evvotix.Services.Interfaces.Teacher;
using Evvotix.Views.PopUps;
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Teacher
{
	public class ViewClassActivityPageViewModel : ViewModelBase
	{
		private ITeacherServices _teacherServicesField;
		private ITeacherServices _teacherServices
		{
			get { return _teacherServicesField; }
			set
			{
				if (object.Equals(_teacherServicesField, value))
					return;
				_teacherServicesField = value;
				OnPropertyChanged();
			}
		}
		#region Properties

		/// <summary>
		/// Set only by `Initialize`; `GetStudentActivity` reads its `ClassId`, so it must be set
		/// before the fetch runs.
		/// </summary>
		private Listteacherclass classObject;
		public Listteacherclass ClassObject
		{
			get { return classObject; }
			set
			{
				if (object.Equals(classObject, value))
					return;
				classObject = value;
				RaisePropertyChanged(nameof(ClassObject));
			}
		}

		/// <summary>
		/// Starts as an empty collection, so the page can bind before any data arrives.
		/// </summary>
		private ObservableCollection<Listactivity> studentActivities = new ObservableCollection<Listactivity>();
		public ObservableCollection<Listactivity> StudentActivities
		{
			get { return studentActivities; }
			set
			{
				if (object.Equals(StudentActivities, value))
					return;
				this.SetProperty(ref studentActivities, value);
			}
		}

		#endregion
		public ViewClassActivityPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs pageDialog,
			ISettingsService settingsService, IDialogService dialogService, ILoadingPageService lodingPageService,
			IParentStudentService parentService, ITeacherServices teacherServices) : base(navigationService, pageDialogService, pageDialog, settingsService, dialogService, lodingPageService)
		{
			_teacherServices = teacherServices;
		}

		/// <summary>
		/// The fetch is started only when the expected key is present; otherwise `ClassObject`
		/// stays null and nothing is loaded.
		/// </summary>
		public override async void Initialize(INavigationParameters parameters)
		{
			if (parameters.ContainsKey("ClassObjectFromClassDetailsPage"))
			{
				ClassObject = parameters.GetValue<Listteacherclass>("ClassObjectFromClassDetailsPage");
				await RunSafe(GetStudentActivity());
			}
		}

		private async Task GetStudentActivity()
		{
			try
			{
				CancellationTokenSource _cancelCurrentLoadCTS = new CancellationTokenSource();
				ClassStudentActivityDTO result = await _teacherServices.GetTeacherClassActivity(ClassObject.ClassId, _cancelCurrentLoadCTS.Token);

				// A null result, a null `Error` and a nonzero code all take this path, so the
				// success branch below can rely on `result.Error` being present.
				if (result == null || result.Error == null || result.Error.ErrorCode != 0)
				{
					// When an error code exists it is cast to `ErrorEnum` and its description is
					// shown. When there is no result or no `Error`, the fixed message is shown
					// instead.
					GeneralConfirmationPopup confirmation = new GeneralConfirmationPopup(result != null && result.Error != null ? ((ErrorEnum)result.Error.ErrorCode).GetEnumDescription() : "حدث خطأ .. يرجي المحاولة لاحقاً", GeneralTextType.Error,
						confirmCommand: this.RefreshCommand, declineText: "اعادة المحاولة", okText: "حسناً");
					// Returning here keeps the previous `StudentActivities` intact when the call
					// fails.
					await PopupNavigation.Instance.PushAsync(confirmation, false);
					return;
				}

				if (result.Error.ErrorCode == 0)
				{
					// A new collection replaces the old one, so the setter raises a single change
					// notification rather than one per item.
					StudentActivities = new ObservableCollection<Listactivity>(result.ListActivity);
				}

			}
			catch (Exception)
			{
				await PopupNavigation.Instance.PushAsync(new GeneralConfirmationPopup("حدث خطأ .. يرجي المحاولة لاحقاً", GeneralTextType.Error,
					confirmCommand: this.RefreshCommand, declineText: "اعادة المحاولة", okText: "حسناً"), false);
			}
		}
	}
}
