/*
 * Drives a three-way search filter. Each tab handler shows one of three templates and hides the
 * other two, paints its own tab yellow and the others grey, then clears the bound view model's
 * ClassSearchResult so results from an earlier filter don't linger. The constructor applies the
 * first filter so the page opens in a known state.
 */
using System;
using Evvotix.ViewModels.Student;
using Xamarin.Forms;

namespace Evvotix.Views.TabTemplates
{
    public partial class ClassSearchTabPage : ContentPage
    {

        public ClassSearchTabPage()
        {
            // Must run first, since the handler called next uses the named elements it creates.
            InitializeComponent();

            // Makes the first tab the default view.
            SelahFilterClicked(this, new EventArgs());
        }
        void SelahFilterClicked(object sender, EventArgs e)
        {
            // Styling runs before the view-model reset. If BindingContext isn't a
            // ClassSearchTabPageViewModel, the null reference is swallowed by the empty catch, and
            // only the styling takes effect.
            try
            {
                templateone.IsVisible = true;
                templatetwo.IsVisible = templatethree.IsVisible = false;
                selahtab.TextColor = Color.Black;
                selahtab.BackgroundColor = Color.FromHex("FFD140");
                nametab.TextColor = codeapp.TextColor = Color.Black;
                nametab.BackgroundColor = codeapp.BackgroundColor = Color.FromHex("F4F4F4");

                (BindingContext as ClassSearchTabPageViewModel).ClassSearchResult = new System.Collections.ObjectModel.ObservableCollection<Models.ClassSearch>();

            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Same steps as SelahFilterClicked, with the second template and nametab active.
        /// </summary>
        void NamePhoneFilterClicked(object sender, EventArgs e)
        {
            try
            {
                templatetwo.IsVisible = true;
                templateone.IsVisible = templatethree.IsVisible = false;
                nametab.TextColor = Color.Black;
                nametab.BackgroundColor = Color.FromHex("FFD140");
                selahtab.TextColor = codeapp.TextColor = Color.Black;
                selahtab.BackgroundColor = codeapp.BackgroundColor = Color.FromHex("F4F4F4");

                (BindingContext as ClassSearchTabPageViewModel).ClassSearchResult = new System.Collections.ObjectModel.ObservableCollection<Models.ClassSearch>();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same steps for the third template and the codeapp tab.
        /// </summary>
        void CodeFilterClicked(object sender, EventArgs e)
        {
            try
            {

                templatethree.IsVisible = true;
                templateone.IsVisible = templatetwo.IsVisible = false;
                codeapp.TextColor = Color.Black;
                codeapp.BackgroundColor = Color.FromHex("FFD140");
                nametab.TextColor = selahtab.TextColor = Color.Black;
                nametab.BackgroundColor = selahtab.BackgroundColor = Color.FromHex("F4F4F4");

                (BindingContext as ClassSearchTabPageViewModel).ClassSearchResult = new System.Collections.ObjectModel.ObservableCollection<Models.ClassSearch>();
            }
            catch (Exception)
            {
            }
        }

    }
}
