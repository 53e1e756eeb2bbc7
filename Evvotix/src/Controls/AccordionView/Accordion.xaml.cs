/*
 * Collapsible section control with a title, an indicator view and a content view, all exposed as
 * bindable properties. Changing IsOpen, by binding or by a title tap that toggles it, runs
 * IsOpenChanged. That callback sets a visual state and starts the Open or Close animation on
 * _accContent and _indicatorContainer. The slide and rotation take AnimationDuration milliseconds,
 * while the fade always takes 50. Open shows the content before animating, and Close hides it only
 * after its animations finish.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Evvotix.Controls.AccordionView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Accordion : ContentView
    {
        #region Bindable Properties Def

        public static readonly BindableProperty IndicatorViewProperty = BindableProperty.Create(nameof(IndicatorView), typeof(View), typeof(Accordion), null, BindingMode.OneWay);

        public static readonly BindableProperty ContentViewProperty = BindableProperty.Create(nameof(AccordionContentView), typeof(View), typeof(Accordion), null, BindingMode.OneWay);

        public static readonly BindableProperty TitleBindableProperty = BindableProperty.Create(nameof(Title), typeof(View), typeof(Accordion), null, BindingMode.OneWay);

        /// <summary>
        /// IsOpen is the only property here with a change callback, so setting it is what drives
        /// the animations.
        /// </summary>
        public static readonly BindableProperty IsOpenBindablePropertyProperty = BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(Accordion), false, BindingMode.OneWay, null, propertyChanged: IsOpenChanged);

        public static readonly BindableProperty HeaderBackgroundColorProperty = BindableProperty.Create(nameof(HeaderBackgroundColor), typeof(Color), typeof(Accordion), Color.Transparent, BindingMode.OneWay, null);

        #endregion Bindable Properties Def

        #region Bindable Properties Imp

        public View IndicatorView
        {
            get { return (View)GetValue(IndicatorViewProperty); }
            set
            {
                // Each setter returns early on an equal value, so assigning the same view again
                // raises no property change notification.
                if (Equals(IndicatorView, value)) return;
                SetValue(IndicatorViewProperty, value);
                OnPropertyChanged(nameof(IndicatorView));
            }
        }

        public View AccordionContentView
        {
            get { return (View)GetValue(ContentViewProperty); }
            set
            {
                if (Equals(AccordionContentView, value)) return;
                SetValue(ContentViewProperty, value);
                OnPropertyChanged(nameof(AccordionContentView));
            }
        }

        public View Title
        {
            get { return (View)GetValue(TitleBindableProperty); }
            set
            {
                if (Equals(Title, value)) return;
                SetValue(TitleBindableProperty, value);
                OnPropertyChanged(nameof(Title));
            }
        }

        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenBindablePropertyProperty); }
            set
            {
                if (IsOpen.Equals(value)) return;
                SetValue(IsOpenBindablePropertyProperty, value);
                OnPropertyChanged(nameof(IsOpen));
            }
        }

        public Color HeaderBackgroundColor
        {
            get { return (Color)GetValue(HeaderBackgroundColorProperty); }
            set
            {
                if (HeaderBackgroundColor.Equals(value)) return;
                SetValue(HeaderBackgroundColorProperty, value);
                OnPropertyChanged(nameof(HeaderBackgroundColor));
            }
        }

        #endregion Bindable Properties Imp

        private static void IsOpenChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable == null || newValue == null) return;
            var accordion = (Accordion)bindable;
            var isOpen = (bool)newValue;

            // The callback runs after the new value is stored, so IsOpen already equals newValue
            // here: false takes the closing path and true takes the opening path.
            if (!accordion.IsOpen)
            {
                VisualStateManager.GoToState(accordion, "Open");
                accordion.Close();
                return;
            }
            VisualStateManager.GoToState(accordion, "Closed");
            accordion.Open();
        }

        /// <summary>
        /// Plain field, not a bindable property; it holds 0 until the constructor assigns 250.
        /// </summary>
        private uint _animationDuration;

        public uint AnimationDuration
        {
            get => _animationDuration;
            set
            {
                if (_animationDuration == value) return;
                _animationDuration = value;
                OnPropertyChanged(nameof(AnimationDuration));
            }
        }

        public Accordion()
        {
            InitializeComponent();
            // Close runs before AnimationDuration is set, so its slide and rotation start with a
            // duration of 0 and the content begins collapsed and hidden.
            Close();
            AnimationDuration = 250;
            // IsOpen already defaults to false, so this assignment returns early and IsOpenChanged
            // does not run.
            IsOpen = false;
        }

        private async void Close()
        {
            await Task.WhenAll(
                _accContent?.TranslateTo(0, -10, AnimationDuration),
                _indicatorContainer?.RotateTo(-180, AnimationDuration),
                _accContent?.FadeTo(0, 50)
            );
            // Hidden only after every animation completes, so the slide and fade can be seen
            // before the content disappears.
            _accContent.IsVisible = false;
        }

        private async void Open()
        {
            // Made visible first, because the slide and fade cannot be seen on a hidden view.
            _accContent.IsVisible = true;
            await Task.WhenAll(
                _accContent?.TranslateTo(0, 10, AnimationDuration),
                _indicatorContainer?.RotateTo(0, AnimationDuration),
                _accContent?.FadeTo(30, 50, Easing.SinIn)
            );
        }

        public Accordion(EventArgs e)
        {
            InitializeComponent();
            // Toggles IsOpen from false to true right away, which runs Open; AnimationDuration is
            // never assigned on this path, so it is still 0.
            TitleTapped(this, e);
        }

        private void TitleTapped(object sender, EventArgs e)
        {
            // Flipping the value goes through the IsOpen setter, whose SetValue fires
            // IsOpenChanged to animate the section open or closed.
            IsOpen = !IsOpen;
        }
    }
}
