/*
 * Builds the control's layout in code: a title, then either a single-line entry over a drawn shape
 * or a framed editor (IsMultiLine chooses), then an error label, all bound to this control.
 */
using Xamarin.CommunityToolkit.Converters;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace Evvotix.Controls.Forms
{
	public partial class IputView : StackLayout
	{
		/// <summary>
		/// Path markup for the entry background, which is stretched to NewWidth and NewHeight.
		/// </summary>
		private const string EntryFrameData = "M267.3,60.9c-12.6,1.6-26.1,0.3-38.6,0c-5.2-0.1-10.4-0.3-15.7-0.4c-25.9-0.8-51.9-1.8-77.8-1.8  c-31.5,0.1-62.9,1.8-94.3,2c-5.3,0-10.7-0.1-15.9-1.3C11.7,56.2,3,45.6,0.7,34.9c-1.3-6.1-1-12.5,2.5-18.1c3.3-5.3,9.4-9.1,16-11.4  c18.1-6.3,39-5.5,58.2-5.2c51.2,1,102.5,1.1,153.7,0.7c8.8-0.1,17.6-0.1,26.5,0.1c8.1,0.2,16.4,0.1,23.7,3.2  c8.5,3.5,14.1,9.9,16.4,17.3c3.2,10.3,1.1,22.9-8,30.9c-2.3,2.1-5.2,3.8-8.3,5C276.9,59.3,272.1,60.3,267.3,60.9z";

		private void InitializeComponent()
		{
			var entryMargin = new OnIdiom<Thickness>();
			var stringToBoolenConverter = new Evvotix.Converters.StringToBoolenConverter();
			var resourceDictionary = new ResourceDictionary();

			var titleStack = new StackLayout();
			var titleLabel = new Label();
			var entryGrid = new Grid();
			var editorFrame = new Frame();
			var editor = new Editor();
			var errorLabel = new Label();

			inputView = this;
			frameEntry = entryGrid;
			frameEditor = editorFrame;

			Resources = resourceDictionary;
			entryMargin.Phone = new Thickness(0, 0, 10, 0);
			entryMargin.Tablet = new Thickness(0, 0, 20, 0);
			resourceDictionary.Add("entryMargin", entryMargin);
			resourceDictionary.Add("StringToBoolenConverter", stringToBoolenConverter);
			Margin = new Thickness(0, 0, 0, 20);
			Padding = new Thickness(0);
			Spacing = 0d;
			Resources = resourceDictionary;

			// Title row
			titleStack.Margin = new Thickness(0);
			titleStack.Padding = new Thickness(0);
			titleStack.HorizontalOptions = LayoutOptions.FillAndExpand;
			titleStack.Orientation = StackOrientation.Horizontal;
			titleStack.Spacing = 0d;
			titleStack.VerticalOptions = LayoutOptions.CenterAndExpand;

			titleLabel.Style = (Style)FindStaticResource("input_title_label");
			titleLabel.SetBinding(Label.TextProperty, new Binding("Title", source: this));

			var titleSpan = new Span();
			titleSpan.SetBinding(Span.TextProperty, new Binding("Title", source: this));
			var requiredSpan = new Span();
			var requiredMarkConverter = new BoolToObjectConverter { TrueObject = " *" };
			requiredSpan.SetBinding(Span.TextProperty, new Binding("IsRequired", converter: requiredMarkConverter, source: this));
			requiredSpan.TextColor = (Color)FindStaticResource("error");
			var formattedTitle = new FormattedString();
			formattedTitle.Spans.Add(titleSpan);
			formattedTitle.Spans.Add(requiredSpan);
			titleLabel.FormattedText = formattedTitle;

			var titleShownTrigger = new DataTrigger(typeof(Label))
			{
				Binding = new Binding("Title", converter: stringToBoolenConverter, source: this),
				Value = "True"
			};
			titleShownTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
			titleLabel.Triggers.Add(titleShownTrigger);

			var titleHiddenTrigger = new DataTrigger(typeof(Label))
			{
				Binding = new Binding("Title", converter: stringToBoolenConverter, source: this),
				Value = "False"
			};
			titleHiddenTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = false });
			titleLabel.Triggers.Add(titleHiddenTrigger);

			titleStack.Children.Add(titleLabel);
			Children.Add(titleStack);

			// Single line entry
			entryGrid.ColumnSpacing = 0d;
			entryGrid.HorizontalOptions = LayoutOptions.CenterAndExpand;
			entryGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsMultiLine", converter: new InvertedBoolConverter(), source: this));
			entryGrid.RowSpacing = 0d;
			entryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			entryGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			var requiredMarkLabel = new Label();
			Grid.SetRow(requiredMarkLabel, 0);
			Grid.SetColumn(requiredMarkLabel, 0);
			requiredMarkLabel.Margin = new Thickness(0, -10, 0, 0);
			requiredMarkLabel.FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label));
			requiredMarkLabel.HorizontalOptions = LayoutOptions.End;
			requiredMarkLabel.IsVisible = false;
			requiredMarkLabel.Text = "*";
			requiredMarkLabel.TextColor = (Color)FindStaticResource("error");

			var requiredMarkTrigger = new MultiTrigger(typeof(Label));
			requiredMarkTrigger.Conditions.Add(new BindingCondition
			{
				Binding = new Binding("Title", converter: stringToBoolenConverter, source: this),
				Value = "False"
			});
			requiredMarkTrigger.Conditions.Add(new BindingCondition
			{
				Binding = new Binding("IsRequired", source: this),
				Value = "True"
			});
			requiredMarkTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
			requiredMarkLabel.Triggers.Add(requiredMarkTrigger);
			entryGrid.Children.Add(requiredMarkLabel);

			var entryBackground = new Xamarin.Forms.Shapes.Path();
			Grid.SetRow(entryBackground, 0);
			Grid.SetColumn(entryBackground, 0);
			entryBackground.Aspect = Stretch.Fill;
			entryBackground.Data = (Geometry)new PathGeometryConverter().ConvertFromInvariantString(EntryFrameData);
			entryBackground.Fill = new SolidColorBrush(Color.FromHex("#f4f4f4"));
			entryBackground.SetBinding(VisualElement.HeightRequestProperty, new Binding("NewHeight", source: this));
			entryBackground.HorizontalOptions = LayoutOptions.FillAndExpand;
			entryBackground.Stroke = new SolidColorBrush(Color.FromHex("#cacaca"));
			entryBackground.VerticalOptions = LayoutOptions.CenterAndExpand;
			entryBackground.SetBinding(VisualElement.WidthRequestProperty, new Binding("NewWidth", source: this));
			entryBackground.RenderTransform = new ScaleTransform
			{
				CenterX = 0d,
				CenterY = 0d,
				ScaleX = 1d,
				ScaleY = 1d
			};
			entryGrid.Children.Add(entryBackground);

			var entryRow = new StackLayout();
			Grid.SetRow(entryRow, 0);
			Grid.SetColumn(entryRow, 0);
			entryRow.Margin = new Thickness(0);
			entryRow.Padding = new Thickness(0);
			entryRow.FlowDirection = FlowDirection.RightToLeft;
			entryRow.Orientation = StackOrientation.Horizontal;
			entryRow.Spacing = 0d;

			var entryHolder = new StackLayout();
			entryHolder.HorizontalOptions = LayoutOptions.FillAndExpand;

			var entry = new Entry();
			entry.Margin = (OnIdiom<Thickness>)FindStaticResource("entryMargin");
			entry.HorizontalOptions = LayoutOptions.FillAndExpand;
			entry.SetBinding(Entry.HorizontalTextAlignmentProperty, new Binding("NewHorizontalTextAlignment", source: this));
			entry.SetBinding(Entry.IsPasswordProperty, new Binding("IsPassword", source: this));
			entry.SetBinding(InputView.KeyboardProperty, new Binding("Keyboard", source: this));
			entry.SetBinding(Entry.PlaceholderProperty, new Binding("Placeholder", source: this));
			entry.Style = (Style)FindStaticResource("input_singleEntry_frame");
			entry.SetBinding(Entry.TextProperty, new Binding("Value", source: this));
			entry.Effects.Add(new RemoveBorderEffect());

			var entryInvalidTrigger = new DataTrigger(typeof(Entry))
			{
				Binding = new Binding("IsValid", source: this),
				Value = "False"
			};
			entryInvalidTrigger.Setters.Add(new Setter { Property = Entry.TextColorProperty, Value = FindStaticResource("error") });
			entry.Triggers.Add(entryInvalidTrigger);

			var entryDisabledTrigger = new DataTrigger(typeof(Entry))
			{
				Binding = new Binding("IsEntryEnabled", source: this),
				Value = "False"
			};
			entryDisabledTrigger.Setters.Add(new Setter { Property = VisualElement.IsEnabledProperty, Value = false });
			entry.Triggers.Add(entryDisabledTrigger);

			entryHolder.Children.Add(entry);
			entryRow.Children.Add(entryHolder);

			var editIcon = new Label();
			editIcon.Margin = new Thickness(30, 0, 0, 0);
			editIcon.FontFamily = "icomoon";
			editIcon.FontSize = 20d;
			editIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowEditIcon", source: this));
			editIcon.Text = "\uE918";
			editIcon.VerticalOptions = LayoutOptions.CenterAndExpand;
			var editTap = new TapGestureRecognizer();
			editTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("EditCommand", source: this));
			editIcon.GestureRecognizers.Add(editTap);
			entryRow.Children.Add(editIcon);

			entryGrid.Children.Add(entryRow);
			Children.Add(entryGrid);

			// Multi line editor
			editorFrame.Margin = new Thickness(5, 10, 5, 5);
			editorFrame.Padding = new Thickness(0);
			editorFrame.HorizontalOptions = LayoutOptions.StartAndExpand;
			editorFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsMultiLine", source: this));
			editorFrame.Style = (Style)FindStaticResource("input_multi_frame");
			editorFrame.SetBinding(VisualElement.WidthRequestProperty, new Binding("NewWidth", source: this));

			var frameInvalidTrigger = new DataTrigger(typeof(Frame))
			{
				Binding = new Binding("IsValid", source: this),
				Value = "False"
			};
			frameInvalidTrigger.Setters.Add(new Setter { Property = Frame.BorderColorProperty, Value = FindStaticResource("error") });
			editorFrame.Triggers.Add(frameInvalidTrigger);

			editor.Margin = new Thickness(5);
			editor.HorizontalOptions = LayoutOptions.FillAndExpand;
			editor.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsMultiLine", source: this));
			editor.SetBinding(Editor.PlaceholderProperty, new Binding("Placeholder", source: this));
			editor.Style = (Style)FindStaticResource("input_multi_editor");
			editor.SetBinding(Editor.TextProperty, new Binding("Value", source: this));
			editor.SetBinding(VisualElement.WidthRequestProperty, new Binding("NewWidth", source: this));
			editor.Effects.Add(new RemoveBorderEffect());

			var editorInvalidTrigger = new DataTrigger(typeof(Editor))
			{
				Binding = new Binding("IsValid", source: this),
				Value = "False"
			};
			editorInvalidTrigger.Setters.Add(new Setter { Property = Editor.TextColorProperty, Value = FindStaticResource("error") });
			editor.Triggers.Add(editorInvalidTrigger);

			editorFrame.Content = editor;
			Children.Add(editorFrame);

			// Errors
			errorLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
			errorLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Errors", converter: new IsNotNullOrEmptyConverter(), source: this));
			errorLabel.Style = (Style)FindStaticResource("input_error_label");
			errorLabel.SetBinding(Label.TextProperty, new Binding("Errors", source: this));
			Children.Add(errorLabel);
		}

		private object FindStaticResource(string key)
		{
			// Checks local resources before the application's; a missing key returns null.
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
				return value;
			return null;
		}
	}
}
