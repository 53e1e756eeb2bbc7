/*
 * Code-behind for a landscape learning-object page: the constructor loads its compiled XAML, and
 * the disappearing hook only passes through to the base page.
 */
using FFImageLoading;
using Evvotix.ViewModels;
using Sharpnado.TaskMonitor;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Badge.Abstractions;
using Microsoft.AppCenter.Analytics;
using Rg.Plugins.Popup.Extensions;
using SlideOverKit;

namespace Evvotix.Views.Student
{
    /// <summary>
    /// a learning object displayed in landscape
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LOLandScapePage : ContentPage
    {
        public LOLandScapePage()
        {
            // Creates the XAML-declared controls; named elements are unset until this returns.
            InitializeComponent();
        }

		protected override void OnDisappearing()
		{
			// Keeps ContentPage's own disappearing handling; this override adds no steps of its
			// own.
			base.OnDisappearing();
		}
	}
}
