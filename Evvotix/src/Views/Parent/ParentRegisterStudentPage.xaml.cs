/*
 * Code-behind for a Xamarin.Forms page built from compiled XAML, which holds the male and female
 * tap handlers.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Parent
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ParentRegisterStudentPage : ContentPage
    {
        public ParentRegisterStudentPage()
        {
            // Builds the XAML controls; named elements stay null until this runs.
            InitializeComponent();
        }

        private void male_OnItemTapped(object sender, EventArgs e)
        {
        }

        private void female_OnItemTapped(object sender, EventArgs e)
        {
        }
    }
}
