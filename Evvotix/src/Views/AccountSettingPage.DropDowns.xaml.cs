/*
 * Rotates the view that belongs to whichever picker the view model reports as tapped, through 180
 * degrees. The constructor attaches the handler to the view model's DropDownTapped event and
 * OnDisappearing detaches it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Evvotix.Utils;
using Evvotix.ViewModels;
using Evvotix.Constant;
using Evvotix.ViewModel;

namespace Evvotix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountSettingPage : ContentPage
    {
        public AccountSettingPage()
        {
            // Runs before the cast so that BindingContext is set by then; it must be an
            // AccountSettingPageViewModel, or the cast throws.
            InitializeComponent();

            ((AccountSettingPageViewModel)BindingContext).DropDownTapped += OnDropDownTapped;
        }

        #region Methods

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            ((AccountSettingPageViewModel)BindingContext).DropDownTapped -= OnDropDownTapped;
        }

        /// <summary>
        /// The int argument is a picker ID. IDs with no matching case reach the default branch and
        /// rotate nothing.
        /// </summary>
        private void OnDropDownTapped(object sender, int e)
        {
            switch (e)
            {
                // Case labels require these SelahConstants IDs to be compile-time constants.
                case SelahConstants.CountryPickerID:
                    AnimationHelpers.AnimateRotation(this.country, 180);
                    break;
                case SelahConstants.ClassPickerID:
                    AnimationHelpers.AnimateRotation(this.yearspicker, 180);
                    break;
                case SelahConstants.GenderPickerID:
                    AnimationHelpers.AnimateRotation(this.picker, 180);
                    break;
                case SelahConstants.GonernoratePickerID:
                    AnimationHelpers.AnimateRotation(this.pickerGonernorate, 180);
                    break;
                default:
                    break;
            }

        }
        #endregion
    }
}
