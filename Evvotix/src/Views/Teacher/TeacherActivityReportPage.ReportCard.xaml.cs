/*
 * Builds, in code, the card shown for one report item: an image above three bold, centred labels
 * in a white, rounded frame, each bound to a property of the item's binding context. Fonts, the
 * font size and the image converter come from FindStaticResource, which looks in the page's own
 * resources first and then in the application's.
 */
using FFImageLoading.Forms;
using Xamarin.Forms;
namespace Evvotix.Views.Teacher
{
	public partial class TeacherActivityReportPage : ContentPage
	{
		private static readonly Color ReportTextColor = Color.FromHex("#4D426D");

		private object CreateReportItemView()
		{
			var icon = new CachedImage
			{
				Aspect = Aspect.AspectFit,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.StartAndExpand
			};
			Grid.SetColumn(icon, 0);
			// The IconOfList value goes through the "ImageConverter" resource before it becomes
			// the image source, and the cast fails if that resource isn't an IValueConverter.
			icon.SetBinding(CachedImage.SourceProperty, new Binding("IconOfList", converter: (IValueConverter)FindStaticResource("ImageConverter")));

			var subject = new Label
			{
				Margin = new Thickness(0),
				FontAttributes = FontAttributes.Bold,
				FontFamily = (string)FindStaticResource("TTFFont"),
				FontSize = 14d,
				HorizontalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				TextColor = ReportTextColor,
				VerticalOptions = LayoutOptions.Center
			};
			// The subject has a fixed size of 14, while grade and term read "contentfontsize",
			// which must hold a double or the cast throws.
			subject.SetBinding(Label.TextProperty, new Binding("SubjectName", BindingMode.TwoWay));

			var grade = new Label
			{
				Margin = new Thickness(0, 0, 0, 0),
				FontAttributes = FontAttributes.Bold,
				FontFamily = (string)FindStaticResource("TTFFont"),
				FontSize = (double)FindStaticResource("contentfontsize"),
				HorizontalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				TextColor = ReportTextColor,
				VerticalOptions = LayoutOptions.StartAndExpand
			};
			grade.SetBinding(Label.TextProperty, new Binding("GradeName", BindingMode.TwoWay));

			var term = new Label
			{
				Margin = new Thickness(0, 0, 0, 0),
				FontAttributes = FontAttributes.Bold,
				FontFamily = (string)FindStaticResource("TTFFont"),
				FontSize = (double)FindStaticResource("contentfontsize"),
				HorizontalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				TextColor = ReportTextColor,
				VerticalOptions = LayoutOptions.StartAndExpand
			};
			term.SetBinding(Label.TextProperty, new Binding("TermName", BindingMode.TwoWay));

			var content = new StackLayout
			{
				Margin = new Thickness(0, 0, 0, 0),
				Padding = new Thickness(5, 5, 5, 0),
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				Spacing = 0d,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				Children =
				{
					icon,
					subject,
					grade,
					term
				}
			};

			// The card asks for 100 by 140 and is returned as object, so callers must cast it to a
			// View.
			return new Frame
			{
				Margin = new Thickness(2),
				Padding = new Thickness(0),
				BackgroundColor = Color.White,
				CornerRadius = 10f,
				HasShadow = false,
				HeightRequest = 140d,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand,
				WidthRequest = 100d,
				Content = content
			};
		}

		private object FindStaticResource(string key)
		{
			// The null check lets a page with no local dictionary fall through to the application
			// lookup.
			if (Resources != null && Resources.TryGetValue(key, out var value))
			{
				return value;
			}
			// A key found in neither dictionary ends in the indexer's exception, not in null.
			return Application.Current.Resources[key];
		}
	}
}
