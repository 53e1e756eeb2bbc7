/*
 * Builds a dropdown field entirely in code: a title label with a required marker, a shaped
 * background, a borderless Picker beside a down-arrow glyph, and an error label underneath. Nearly
 * every part binds to this control's own properties, and tapping the arrow or the picker's
 * container opens the list.
 */
using System;
using Prism.Behaviors;
using Evvotix.Converters;
using Xamarin.CommunityToolkit.Converters;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Controls.Forms
{
    [XamlFilePath("Controls\\Forms\\PickerInputView.xaml")]
    public partial class PickerInputView : StackLayout
    {       
        public PickerInputView()
        {
            InitializeComponent();
        }


        public void Arrow_OnTapped(object sender , EventArgs e) {  
        
            // Focusing the Picker opens its list, so taps on the arrow or container act like
            // tapping the field.
            ControlPicker.Focus();
           
        } 

        /// <summary>
        /// Checks the control's own Resources before the application's, so a local key shadows an
        /// app-wide one; returns null when neither has it, which the casts to Color will reject.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }

        /// <summary>
        /// The local dictionary holds only the converter and two styles, so the error, picker and
        /// label style keys come from the application's resources.
        /// </summary>
        private void InitializeComponent()
        {
            pickerInputView = this;

            var stringToBoolenConverter = new StringToBoolenConverter();

            var ddlStyle = new Style(typeof(Label));
            ddlStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(25, 0, 0, 0) });
            ddlStyle.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 10d });
            ddlStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 40d });
            ddlStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 40d });
            ddlStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(5) });
            ddlStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Black });
            ddlStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = "FontAwesomeSolid" });
            ddlStyle.Setters.Add(new Setter { Property = Label.TextProperty, Value = "\uF078" });

            var ddlTextStyle = new Style(typeof(Picker));
            ddlTextStyle.Setters.Add(new Setter { Property = Picker.TextColorProperty, Value = Color.Black });

            Resources = new ResourceDictionary();
            Resources.Add("StringToBoolenConverter", stringToBoolenConverter);
            Resources.Add("ddl", ddlStyle);
            Resources.Add("ddl_text", ddlTextStyle);

            Margin = new Thickness(0, 0, 0, 0);
            Padding = new Thickness(0);
            Spacing = 0;
            VerticalOptions = LayoutOptions.StartAndExpand;

            // Title
            var titleLabel = new Label();
            titleLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Title", converter: stringToBoolenConverter, source: this));
            titleLabel.Style = (Style)FindStaticResource("input_title_label");

            var titleSpan = new Span();
            titleSpan.SetBinding(Span.TextProperty, new Binding("Title", source: this));

            var requiredSpan = new Span();
            requiredSpan.SetBinding(Span.TextProperty, new Binding("IsRequired", converter: new BoolToObjectConverter { TrueObject = " *" }, source: this));
            requiredSpan.TextColor = (Color)FindStaticResource("error");

            var formattedTitle = new FormattedString();
            formattedTitle.Spans.Add(titleSpan);
            formattedTitle.Spans.Add(requiredSpan);
            titleLabel.FormattedText = formattedTitle;

            var titleVisibleTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("Title", converter: stringToBoolenConverter, source: this),
                Value = "True"
            };
            titleVisibleTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
            titleLabel.Triggers.Add(titleVisibleTrigger);

            var titleHiddenTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("Title", converter: stringToBoolenConverter, source: this),
                Value = "False"
            };
            titleHiddenTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = false });
            titleLabel.Triggers.Add(titleHiddenTrigger);

            Children.Add(titleLabel);

            // Field
            frameEntry = new Grid
            {
                ColumnSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            frameEntry.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            frameEntry.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var requiredLabel = new Label
            {
                Margin = new Thickness(0, -10, 0, 0),
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                HorizontalOptions = LayoutOptions.End,
                IsVisible = false,
                Text = "*",
                TextColor = (Color)FindStaticResource("error")
            };
            Grid.SetRow(requiredLabel, 0);
            Grid.SetColumn(requiredLabel, 0);

            var requiredTrigger = new MultiTrigger(typeof(Label));
            requiredTrigger.Conditions.Add(new BindingCondition
            {
                Binding = new Binding("Title", converter: stringToBoolenConverter, source: this),
                Value = "False"
            });
            requiredTrigger.Conditions.Add(new BindingCondition
            {
                Binding = new Binding("IsRequired", source: this),
                Value = "True"
            });
            requiredTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
            requiredLabel.Triggers.Add(requiredTrigger);

            frameEntry.Children.Add(requiredLabel);

            var backgroundPath = new Xamarin.Forms.Shapes.Path
            {
                Margin = new Thickness(0),
                Data = (Xamarin.Forms.Shapes.Geometry)new Xamarin.Forms.Shapes.PathGeometryConverter().ConvertFromInvariantString("M267.3,60.9c-12.6,1.6-26.1,0.3-38.6,0c-5.2-0.1-10.4-0.3-15.7-0.4c-25.9-0.8-51.9-1.8-77.8-1.8  c-31.5,0.1-62.9,1.8-94.3,2c-5.3,0-10.7-0.1-15.9-1.3C11.7,56.2,3,45.6,0.7,34.9c-1.3-6.1-1-12.5,2.5-18.1c3.3-5.3,9.4-9.1,16-11.4  c18.1-6.3,39-5.5,58.2-5.2c51.2,1,102.5,1.1,153.7,0.7c8.8-0.1,17.6-0.1,26.5,0.1c8.1,0.2,16.4,0.1,23.7,3.2  c8.5,3.5,14.1,9.9,16.4,17.3c3.2,10.3,1.1,22.9-8,30.9c-2.3,2.1-5.2,3.8-8.3,5C276.9,59.3,272.1,60.3,267.3,60.9z"),
                Fill = new SolidColorBrush(Color.FromHex("#F4F4F4")),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Stroke = new SolidColorBrush(Color.FromHex("#cacaca")),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                RenderTransform = new Xamarin.Forms.Shapes.ScaleTransform
                {
                    CenterX = 0,
                    CenterY = 0,
                    ScaleX = 1,
                    ScaleY = 1
                }
            };
            Grid.SetRow(backgroundPath, 0);
            Grid.SetColumn(backgroundPath, 0);
            backgroundPath.SetBinding(Xamarin.Forms.Shapes.Shape.AspectProperty, new Binding("NewAspect", source: this));
            backgroundPath.SetBinding(VisualElement.HeightRequestProperty, new Binding("NewHeight", source: this));
            backgroundPath.SetBinding(VisualElement.WidthRequestProperty, new Binding("NewWidth", source: this));

            frameEntry.Children.Add(backgroundPath);

            var pickerContainer = new StackLayout
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                FlowDirection = FlowDirection.RightToLeft,
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(pickerContainer, 0);
            Grid.SetColumn(pickerContainer, 0);

            var containerTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            containerTap.Tapped += Arrow_OnTapped;
            pickerContainer.GestureRecognizers.Add(containerTap);

            ControlPicker = new Picker
            {
                Margin = new Thickness(5, 0, 5, 0),
                FontFamily = "CairoFont",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                IsVisible = true,
                ItemDisplayBinding = new Binding(".")
            };
            ControlPicker.SetBinding(Picker.ItemsSourceProperty, new Binding("Src", source: this));
            ControlPicker.SetBinding(Picker.SelectedIndexProperty, new Binding("Index", source: this));
            ControlPicker.SetBinding(Picker.SelectedItemProperty, new Binding("SelectedItem", source: this));
            ControlPicker.Style = (Style)FindStaticResource("picker");
            ControlPicker.TextColor = Color.Black;
            ControlPicker.VerticalOptions = LayoutOptions.CenterAndExpand;
            ControlPicker.SetBinding(VisualElement.WidthRequestProperty, new Binding("NewWidth", source: this));
            ControlPicker.Effects.Add(new RemoveBorderEffect());

            var invalidTrigger = new DataTrigger(typeof(Picker))
            {
                Binding = new Binding("IsValid", source: this),
                Value = "False"
            };
            invalidTrigger.Setters.Add(new Setter { Property = Picker.TextColorProperty, Value = FindStaticResource("error") });
            ControlPicker.Triggers.Add(invalidTrigger);

            var selectionBehavior = new EventToCommandBehavior
            {
                EventName = "SelectedIndexChanged"
            };
            selectionBehavior.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("PickerCommand", source: this));
            selectionBehavior.SetBinding(EventToCommandBehavior.CommandParameterProperty, new Binding("PickerCommandParameter", source: this));
            ControlPicker.Behaviors.Add(selectionBehavior);

            pickerContainer.Children.Add(ControlPicker);
            frameEntry.Children.Add(pickerContainer);

            var arrowLabel = new Label
            {
                Margin = new Thickness(10, 0, 0, 0),
                FontFamily = "FontAwesomeSolid",
                FontSize = 15,
                HorizontalOptions = LayoutOptions.End,
                Text = "\uF078",
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(arrowLabel, 0);
            Grid.SetColumn(arrowLabel, 0);

            var arrowTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            arrowTap.Tapped += Arrow_OnTapped;
            arrowLabel.GestureRecognizers.Add(arrowTap);

            frameEntry.Children.Add(arrowLabel);

            Children.Add(frameEntry);

            // Errors
            var errorLabel = new Label();
            errorLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Errors", converter: new IsNotNullOrEmptyConverter(), source: this));
            errorLabel.Style = (Style)FindStaticResource("input_error_label");
            errorLabel.SetBinding(Label.TextProperty, new Binding("Errors", source: this));

            Children.Add(errorLabel);
        }
    }
}
