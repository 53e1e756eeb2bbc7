/*
 * Fills the page's yearspicker when it is built: comboBoxCounty adds a descending run from the
 * current year to 1, then 1 to 25, and selects an entry; genderBox then appends more numbered
 * entries to the same picker.
 */
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Evvotix.Controls.Forms;

namespace Evvotix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountSettingFormPage : ContentPage
    {
        public AccountSettingFormPage()
        {
            InitializeComponent();
            comboBoxCounty();
            genderBox();
        }

        private void comboBoxCounty()
        {
            var values = new object[] { DateTime.Now.Year, 25 };
            int selectedCount = 0;

            for (int i = 0; i < values.Length; i++)
            {
                selectedCount = (int)values.GetValue(i);
                for (int j = 1; j <= selectedCount; j++)
                {
                    // For i == 0 the values run downward (a year of 100 gives 100 down to 1); for
                    // i == 1 they run upward from 1 to 25.
                    yearspicker.Items.Add((i == 1) ? j.ToString() : (selectedCount - j + 1).ToString());
                }
            }

            // selectedCount ends at 25, so index 24 picks the 25th item, the current year minus
            // 24.
            yearspicker.SelectedIndex = selectedCount - 1;

        }


        private void genderBox()
        {
            int selectedCount = 0;
            var parentValues = new object[] { Resource.Strings.AccountSettingFormPage_Male, Resource.Strings.AccountSettingFormPage_Female };
            for (int i = 0; i < parentValues.Length; i++)
            {
                // Each value is cast to int and used as a count of entries.
                selectedCount = (int)parentValues.GetValue(i);
                for (int j = 1; j <= selectedCount; j++)
                {
                    yearspicker.Items.Add((i == 1) ? j.ToString() : (selectedCount - j + 1).ToString());
                }
            }

        }


    }
}
