/*
 * Builds a collapsible panel with a bindable title, indicator, body and header colour, whose open
 * state drives its animation. Any stored change of IsOpen, whether from the setter, a binding or
 * TitleTapped, reaches IsOpenChanged, which sets a visual state and runs Open or Close. Those
 * slide and fade the body and rotate the indicator, timed by AnimationDuration. The constructor
 * used decides whether the body starts collapsed or opening.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Evvotix.Controls.AccordionView {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ParentStudentAccordion : ContentView {
        #region Bindable Properties

        public static readonly BindableProperty IndicatorViewProperty =
            BindableProperty.Create("IndicatorView"
                                    , typeof (View)
                                    , typeof (Accordion)
                                    , null
                                    , BindingMode.TwoWay);

        public View IndicatorView {
            get => (View) GetValue (IndicatorViewProperty);
            set {
                // The equality guard skips SetValue when the view is unchanged, so no extra
                // property-changed event fires; bindings call SetValue directly and bypass this
                // guard.
                if (Equals (IndicatorView, value)) {
                    return;
                }

                SetValue (IndicatorViewProperty, value);
                OnPropertyChanged ();
            }
        }

        public static readonly BindableProperty ContentViewProperty =
            BindableProperty.Create("AccordionContentView"
                                    , typeof (View)
                                    , typeof (Accordion)
                                    , null
                                    , BindingMode.TwoWay);

        public View AccordionContentView {
            get => (View) GetValue (ContentViewProperty);
            set {
                if (Equals (AccordionContentView, value)) {
                    return;
                }

                SetValue (ContentViewProperty, value);
                OnPropertyChanged ();
            }
        }

        public static readonly BindableProperty TitleBindableProperty =
            BindableProperty.Create("Title"
                                    , typeof (View)
                                    , typeof (Accordion)
                                    , null
                                    , BindingMode.TwoWay);

        public View Title {
            get => (View) GetValue (TitleBindableProperty);
            set {
                if (Equals (Title, value)) {
                    return;
                }

                SetValue (TitleBindableProperty, value);
                OnPropertyChanged ();
            }
        }

        public static readonly BindableProperty IsOpenBindablePropertyProperty =
            BindableProperty.Create("IsOpen"
                                    , typeof (bool)
                                    , typeof (Accordion)
                                    , false
                                    , BindingMode.TwoWay
                                    , propertyChanged: IsOpenChanged);

        public bool IsOpen {
            get => (bool) GetValue (IsOpenBindablePropertyProperty);
            set {
                if (IsOpen == value) {
                    return;
                }

                SetValue (IsOpenBindablePropertyProperty, value);
                OnPropertyChanged ();
            }
        }

        public static readonly BindableProperty HeaderBackgroundColorProperty =
            BindableProperty.Create("HeaderBackgroundColor"
                                    , typeof (Color)
                                    , typeof (Accordion)
                                    , Color.Transparent
                                    , BindingMode.TwoWay);

        public Color HeaderBackgroundColor {
            get => (Color) GetValue (HeaderBackgroundColorProperty);
            set {
                if (HeaderBackgroundColor == value) {
                    return;
                }

                SetValue (HeaderBackgroundColorProperty, value);
                OnPropertyChanged ();
            }
        }

        /// <summary>
        /// Runs on every stored change of IsOpen, whichever path set it. It reads the property back
        /// rather than newValue, which holds the same value here: false leads to Close and true
        /// leads to Open, each after a visual-state switch.
        /// </summary>
        static void IsOpenChanged(BindableObject bindable, object oldValue, object newValue) {
            if (bindable == null ||
                newValue == null) {
                return;
            }

            var accordion = (ParentStudentAccordion) bindable;
            var isOpen = (bool) newValue;
            if (!accordion.IsOpen) {
                VisualStateManager.GoToState (accordion, "Open");
                accordion.Close ();
            }
            else {
                VisualStateManager.GoToState (accordion, "Closed");
                accordion.Open ();
            }
        }
        #endregion
        #region Animation
        /// <summary>
        /// This is a plain field, not a BindableProperty, so it can be assigned but cannot be a
        /// binding target; it stays 0 until a constructor sets it.
        /// </summary>
        uint _animationDuration;

        public uint AnimationDuration {
            get => _animationDuration;
            set {
                if (_animationDuration == value) {
                    return;
                }

                _animationDuration = value;
                OnPropertyChanged ();
            }
        }

        public ParentStudentAccordion() {
            InitializeComponent ();
            // AnimationDuration is still 0 here, so the slide and rotate end at once and the body
            // starts hidden. IsOpen is already false by default, so the assignment below returns
            // early and fires no callback.
            Close ();
            AnimationDuration = 250;
            IsOpen = false;
        }

        async void Close() {
            // The three animations run together, and hiding waits until all of them finish so the
            // fade stays visible. Because the method is async void, callers cannot await it.
            // TranslationY ends at -10 and the indicator at -180 degrees.
            await Task.WhenAll (_accContent.TranslateTo (0, -10, AnimationDuration),
                            _indicatorContainer.RotateTo (-180, AnimationDuration),
                            _accContent.FadeTo (0, 50));
            _accContent.IsVisible = false;
        }

        async void Open() {
            // The body is shown before animating, because otherwise the slide and fade would play
            // on a hidden element. TranslationY moves to 10 and the indicator turns back to 0
            // degrees.
            _accContent.IsVisible = true;
            await Task.WhenAll (_accContent.TranslateTo (0, 10, AnimationDuration),
                            _indicatorContainer.RotateTo (0, AnimationDuration),
                            _accContent.FadeTo (30, 50, Easing.SinIn));
        }
        #endregion

        /// <summary>
        /// Toggles IsOpen from its default false to true right after loading, which runs Open.
        /// AnimationDuration is never set on this path, so those animations have zero length.
        /// </summary>
        public ParentStudentAccordion(EventArgs e) {
            InitializeComponent ();
            TitleTapped (this, e);
        }

        void TitleTapped(object sender , EventArgs e) {
            // Assigning through the setter stores the flipped value, so IsOpenChanged animates.
            // For example, false becomes true and Open runs.
            IsOpen = !IsOpen;
        }
    }
}
