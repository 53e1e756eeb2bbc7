/*
 * Builds a XAML-defined page and exposes the last constructed instance through a static property.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingIndicator : ContentPage
    {
        public static LoadingIndicator Instance { get; set; }
        public LoadingIndicator()
        {
            InitializeComponent();
            // Each construction overwrites Instance, so earlier pages are no longer reachable
            // through it.
            Instance = this;
        }
    }
}
