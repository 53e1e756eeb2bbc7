/*
 * Builds the view for one gender option: a horizontal StackLayout holding an ImageButton that
 * shows the item's ImageSource, runs SelectGenderCommand on tap and resizes with the item's
 * Selected value.
 */
using Xamarin.Forms;

namespace Evvotix.Views
{
    public partial class UpdateUserProfileForm
    {
		private View LoadItemTemplate()
		{
			var root = new StackLayout{StyleId = "Item"};
			var imageButton = new ImageButton();
			root .SetValue(View.MarginProperty, new Thickness(5d));
			root .SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(0d));
			root .SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);
			root .SetValue(StackLayout.SpacingProperty, 5d);
			imageButton .SetValue(ImageButton.AspectProperty, Aspect.AspectFit);
			imageButton .SetValue(VisualElement.BackgroundColorProperty, Color.Transparent);

			// The command is found on updateForm's BindingContext rather than on the item.
			imageButton .SetBinding(ImageButton.CommandProperty, new Binding("BindingContext.SelectGenderCommand", source: updateForm));
			// "." passes the whole bound item, so the command knows which option was tapped.
			imageButton .SetBinding(ImageButton.CommandParameterProperty, new Binding("."));

			// Tablets get 120, other idioms 90; the width uses the same rule, keeping the button
			// square.
			imageButton .HeightRequest = Device.Idiom == TargetIdiom.Tablet ? 120d : 90d;

			imageButton .SetValue(View.HorizontalOptionsProperty, LayoutOptions.CenterAndExpand);

			imageButton .SetBinding(ImageButton.SourceProperty, new Binding("ImageSource"));

			imageButton .WidthRequest = Device.Idiom == TargetIdiom.Tablet ? 120d : 90d;

			// A selected item grows to 1.1 scale around an anchor just off centre (0.48, 0.48).
			imageButton .Triggers.Add(new DataTrigger(typeof(ImageButton))
			{
				Binding = new Binding("Selected"),
				Value = "True",
				Setters =
				{
					new Setter { Property = VisualElement.AnchorXProperty, Value = 0.48 },
					new Setter { Property = VisualElement.AnchorYProperty, Value = 0.48 },
					new Setter { Property = VisualElement.ScaleProperty, Value = 1.1 },
				}
			});

			// An unselected item shrinks to 0.8.
			imageButton .Triggers.Add(new DataTrigger(typeof(ImageButton))
			{
				Binding = new Binding("Selected"),
				Value = "False",
				Setters =
				{
					new Setter { Property = VisualElement.ScaleProperty, Value = 0.8 },
				}
			});

			root .Children.Add(imageButton);
			return root;
		}
	}
}
