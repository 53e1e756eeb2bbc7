/*
 * Builds the visual for one prize item in code: a stack holding a cached image bound to the item's
 * Source, shown at full opacity when IsActive is true and faded to 0.3 when false.
 */
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace Evvotix.Views.Student
{
	public partial class PrizesPage : ContentPage
	{
		private object LoadPrizeItemTemplate()
		{
			var itemLayout = new StackLayout
			{
				Margin = new Thickness(2),
				Padding = new Thickness(0),
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				Spacing = 0.0,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};

			var activeTrigger = new DataTrigger(typeof(StackLayout))
			{
				Binding = new Binding("IsActive"),
				Value = "True"
			};
			activeTrigger.Setters.Add(new Setter { Property = VisualElement.OpacityProperty, Value = 1d });
			itemLayout.Triggers.Add(activeTrigger);

			var inactiveTrigger = new DataTrigger(typeof(StackLayout))
			{
				Binding = new Binding("IsActive"),
				Value = "False"
			};
			inactiveTrigger.Setters.Add(new Setter { Property = VisualElement.OpacityProperty, Value = 0.3 });
			itemLayout.Triggers.Add(inactiveTrigger);

			var prizeImage = new CachedImage
			{
				Aspect = Aspect.Fill
			};

			// The converter is looked up in the page's resources first, then the application's. If
			// neither has it, or the entry is not an IValueConverter, the binding gets a null
			// converter and Source passes through unconverted.
			object imageConverter = null;
			if (!Resources.TryGetValue("ImageConverter", out imageConverter))
				Application.Current?.Resources?.TryGetValue("ImageConverter", out imageConverter);

			prizeImage.SetBinding(CachedImage.SourceProperty, new Binding("Source", converter: imageConverter as IValueConverter));
			itemLayout.Children.Add(prizeImage);

			return itemLayout;
		}
	}
}
