/*
 * Declares the public face of the picker input: the bindable properties a page sets or binds, and
 * the fields for the elements the XAML part names, including the inner Picker. Two properties act
 * on that picker directly: DisplayMember reads and writes its ItemDisplayBinding, and the two
 * placeholder properties share one callback that copies the chosen text into its Title. Both
 * depend on ControlPicker having been filled in by InitializeComponent; the callback skips its
 * work while the field is still null, and DisplayMember has no such check.
 */
using System.Collections;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace Evvotix.Controls.Forms
{
    /// <summary>
    /// The bindable properties and the named elements that InitializeComponent
    /// (PickerInputView.xaml.cs) binds to and fills in. SelectedItem and Index are TwoWay, so the
    /// user's choice reaches the bound properties.
    /// </summary>
    public partial class PickerInputView
    {
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(PickerInputView), string.Empty);

        /// <summary>
        /// The text the closed picker shows before a choice. Pages use either spelling;
        /// PlaceHolderText wins when both are set.
        /// </summary>
        public static readonly BindableProperty PlaceHolderTextProperty =
            BindableProperty.Create(nameof(PlaceHolderText), typeof(string), typeof(PickerInputView), string.Empty,
                propertyChanged: OnPlaceholderChanged);

        /// <summary>
        /// Shares the change callback with PlaceHolderText, so a change to either recomputes the
        /// picker title from both.
        /// </summary>
        public static readonly BindableProperty PlaceholderProperty =
            BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(PickerInputView), string.Empty,
                propertyChanged: OnPlaceholderChanged);

        public static readonly BindableProperty ErrorsProperty =
            BindableProperty.Create(nameof(Errors), typeof(string), typeof(PickerInputView), string.Empty);

        public static readonly BindableProperty IsRequiredProperty =
            BindableProperty.Create(nameof(IsRequired), typeof(bool), typeof(PickerInputView), false);

        public static readonly BindableProperty IsValidProperty =
            BindableProperty.Create(nameof(IsValid), typeof(bool), typeof(PickerInputView), true);

        /// <summary>
        /// Has no default, so it is null until a page sets a list.
        /// </summary>
        public static readonly BindableProperty SrcProperty =
            BindableProperty.Create(nameof(Src), typeof(IList), typeof(PickerInputView));

        /// <summary>
        /// TwoWay by default, so a page binding without a mode still gets the chosen item written
        /// back.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(PickerInputView), null, BindingMode.TwoWay);

        /// <summary>
        /// -1 is the default, the index Picker uses for no selection; TwoWay like SelectedItem.
        /// </summary>
        public static readonly BindableProperty IndexProperty =
            BindableProperty.Create(nameof(Index), typeof(int), typeof(PickerInputView), -1, BindingMode.TwoWay);

        /// <summary>
        /// No default, so the command and its parameter are null until a page sets them.
        /// </summary>
        public static readonly BindableProperty PickerCommandProperty =
            BindableProperty.Create(nameof(PickerCommand), typeof(ICommand), typeof(PickerInputView));

        public static readonly BindableProperty PickerCommandParameterProperty =
            BindableProperty.Create(nameof(PickerCommandParameter), typeof(object), typeof(PickerInputView));

        public static readonly BindableProperty NewHeightProperty =
            BindableProperty.Create(nameof(NewHeight), typeof(double), typeof(PickerInputView), -1d);

        public static readonly BindableProperty NewWidthProperty =
            BindableProperty.Create(nameof(NewWidth), typeof(double), typeof(PickerInputView), -1d);

        /// <summary>
        /// Stretch comes from Xamarin.Forms.Shapes; the default is Fill.
        /// </summary>
        public static readonly BindableProperty NewAspectProperty =
            BindableProperty.Create(nameof(NewAspect), typeof(Stretch), typeof(PickerInputView), Stretch.Fill);

        /// <summary>
        /// These stay null until InitializeComponent has run.
        /// </summary>
        private PickerInputView pickerInputView;
        private Grid frameEntry;
        private Picker ControlPicker;

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public string PlaceHolderText
        {
            get => (string)GetValue(PlaceHolderTextProperty);
            set => SetValue(PlaceHolderTextProperty, value);
        }

        public string Placeholder
        {
            get => (string)GetValue(PlaceholderProperty);
            set => SetValue(PlaceholderProperty, value);
        }

        public string Errors
        {
            get => (string)GetValue(ErrorsProperty);
            set => SetValue(ErrorsProperty, value);
        }

        public bool IsRequired
        {
            get => (bool)GetValue(IsRequiredProperty);
            set => SetValue(IsRequiredProperty, value);
        }

        public bool IsValid
        {
            get => (bool)GetValue(IsValidProperty);
            set => SetValue(IsValidProperty, value);
        }

        public IList Src
        {
            get => (IList)GetValue(SrcProperty);
            set => SetValue(SrcProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public int Index
        {
            get => (int)GetValue(IndexProperty);
            set => SetValue(IndexProperty, value);
        }

        public ICommand PickerCommand
        {
            get => (ICommand)GetValue(PickerCommandProperty);
            set => SetValue(PickerCommandProperty, value);
        }

        public object PickerCommandParameter
        {
            get => GetValue(PickerCommandParameterProperty);
            set => SetValue(PickerCommandParameterProperty, value);
        }

        public double NewHeight
        {
            get => (double)GetValue(NewHeightProperty);
            set => SetValue(NewHeightProperty, value);
        }

        public double NewWidth
        {
            get => (double)GetValue(NewWidthProperty);
            set => SetValue(NewWidthProperty, value);
        }

        public Stretch NewAspect
        {
            get => (Stretch)GetValue(NewAspectProperty);
            set => SetValue(NewAspectProperty, value);
        }

        /// <summary>
        /// The binding that turns an item into its display text, e.g. {Binding FullName}. It is a
        /// plain property (like Picker.ItemDisplayBinding), so XAML hands over the binding itself
        /// rather than binding this property; it goes straight to the inner picker.
        /// </summary>
        public BindingBase DisplayMember
        {
            // Reads and writes the inner picker directly, so ControlPicker must already be set by
            // InitializeComponent before this property is used.
            get => ControlPicker.ItemDisplayBinding;
            set => ControlPicker.ItemDisplayBinding = value;
        }

        /// <summary>
        /// Runs for either placeholder property, so both values are read again each time rather
        /// than taking newValue.
        /// </summary>
        private static void OnPlaceholderChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (PickerInputView)bindable;
            // Only copies the text once the inner picker exists; a change that arrives while
            // ControlPicker is null leaves no title behind.
            if (view.ControlPicker != null)
                view.ControlPicker.Title = string.IsNullOrEmpty(view.PlaceHolderText) ? view.Placeholder : view.PlaceHolderText;
        }
    }
}
