/*
 * Profile page that sets the avatar list's item template, enlarges whichever of male or female is
 * tapped while shrinking the other, and blocks the hardware back button.
 */
using System;
using System.Threading.Tasks;
using Evvotix.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdateUserProfile : ContentPage
    {
        AvatarViewModel item;
        public UpdateUserProfile()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates avatarList.
            avatarList.ItemTemplate = CreateRoleTemplate();
        }
        async void male_OnItemTapped(object sender, EventArgs e)
        {
            AnchorX = 0.48;
            AnchorY = 0.48;
            // The shrink is not awaited; the 100 ms delay lets this 50 ms animation end before the
            // other option grows.
            _ = female.ScaleTo(.8, 50, Easing.Linear);
            await Task.Delay(100);
            _ = male.ScaleTo(1.2, 50, Easing.Linear);
        }
        async void female_OnItemTapped(object sender, EventArgs e)
        {
            AnchorX = 0.48;
            AnchorY = 0.48;
            _ = male.ScaleTo(.8, 50, Easing.Linear);
            await Task.Delay(100);
            _ = female.ScaleTo(1.2, 50, Easing.Linear);
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so this page is not popped.
            return true;
        }
    }
}
