/*
 * Builds the two chart templates for the teacher activity report, each producing a Microcharts
 * ChartView whose Chart is bound to a property of the templated item. Quiz charts bind to
 * QuizGraphModel and are 340 tall; assignment charts bind to AssignmentGraphModel, are 300 tall
 * and accept touch.
 */
using System.Net.Http;
using Acr.UserDialogs;
using Essential.Interfaces;
using Microcharts.Forms;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Views.Teacher
{
    public partial class TeacherActivityReportPage : ContentPage
    {
        private static DataTemplate CreateQuizChartTemplate()
        {
            // The lambda runs once per templated item, so every item gets its own ChartView.
            return new DataTemplate(() =>
            {
                var chart = new ChartView
                {
                    Margin = new Thickness(2),
                    HeightRequest = 340,
                    WidthRequest = 400
                };
                // The path resolves against the item's BindingContext.
                chart.SetBinding(ChartView.ChartProperty, "QuizGraphModel");
                return chart;
            });
        }

        private static DataTemplate CreateAssignmentChartTemplate()
        {
            return new DataTemplate(() =>
            {
                var chart = new ChartView
                {
                    Margin = new Thickness(2),
                    EnableTouchEvents = true,
                    HeightRequest = 300,
                    WidthRequest = 400
                };
                chart.SetBinding(ChartView.ChartProperty, "AssignmentGraphModel");
                return chart;
            });
        }
    }
}
