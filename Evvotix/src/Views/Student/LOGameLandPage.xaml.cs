/*
 * Code-behind for a landscape learning-object page whose content comes from its compiled XAML; the
 * constructor only loads that markup.
 */
using FFImageLoading;
using Microsoft.AppCenter.Analytics;
using Plugin.Badge.Abstractions;
using Rg.Plugins.Popup.Extensions;
using Evvotix.ViewModels;
using Sharpnado.TaskMonitor;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Student
{
    /// <summary>
    /// a learning object displayed in landscape
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LOGameLandPage : ContentPage
    {
        public LOGameLandPage()
        {
            // Builds the controls declared in the paired XAML, so any named element is usable only
            // after this call.
            InitializeComponent();

        }

    }
}
