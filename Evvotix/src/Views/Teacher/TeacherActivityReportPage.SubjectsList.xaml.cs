/*
 * Builds a horizontally scrolling row of subjects bound to SubjectsList, with each item's view
 * made by CreateSubjectItemContent.
 */
namespace Evvotix.Views.Teacher
{
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;

	[XamlFilePath("Views\\Teacher\\TeacherActivityReportPage.xaml")]
	public partial class TeacherActivityReportPage : ContentPage
	{
		private View CreateSubjectsListContent()
		{
			var lessonList = new StackLayout
			{
				StyleId = "lessonList",
				Margin = new Thickness(10, 0, 10, 0),
				Padding = new Thickness(10, 0, 0, 0),
				Orientation = StackOrientation.Horizontal
			};
			// The row is filled from the inherited BindingContext's SubjectsList, so it rebuilds
			// when that property changes.
			lessonList.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("SubjectsList"));
			BindableLayout.SetItemTemplate(lessonList, new DataTemplate(CreateSubjectItemContent));

			// RightToLeft flow lays the items out from the right edge and mirrors horizontal
			// scrolling.
			var scrollView = new ScrollView
			{
				FlowDirection = FlowDirection.RightToLeft,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
				Orientation = ScrollOrientation.Horizontal,
				Content = lessonList
			};
			return scrollView;
		}
	}
}
