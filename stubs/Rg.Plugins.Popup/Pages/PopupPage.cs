// Stand-in for Rg.Plugins.Popup.Pages.PopupPage.
// Real work: a ContentPage shown on the popup stack; a background click closes it when allowed.
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    /// <summary>
    /// A page shown above the current page through <see cref="PopupNavigation"/>.
    /// </summary>
    public class PopupPage : ContentPage
    {
        public static readonly BindableProperty CloseWhenBackgroundIsClickedProperty =
            BindableProperty.Create(nameof(CloseWhenBackgroundIsClicked), typeof(bool), typeof(PopupPage), true);

        public static readonly BindableProperty HasSystemPaddingProperty =
            BindableProperty.Create(nameof(HasSystemPadding), typeof(bool), typeof(PopupPage), true);

        public static readonly BindableProperty HasKeyboardOffsetProperty =
            BindableProperty.Create(nameof(HasKeyboardOffset), typeof(bool), typeof(PopupPage), true);

        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(ScaleAnimation), typeof(PopupPage));

        /// <summary>
        /// Whether a click on the background outside the content closes the popup.
        /// </summary>
        public bool CloseWhenBackgroundIsClicked
        {
            get => (bool)GetValue(CloseWhenBackgroundIsClickedProperty);
            set => SetValue(CloseWhenBackgroundIsClickedProperty, value);
        }

        /// <summary>
        /// Kept for the XAML that sets it; there is no system bar to pad for here.
        /// </summary>
        public bool HasSystemPadding
        {
            get => (bool)GetValue(HasSystemPaddingProperty);
            set => SetValue(HasSystemPaddingProperty, value);
        }

        /// <summary>
        /// Kept for the XAML that sets it; there is no on-screen keyboard here.
        /// </summary>
        public bool HasKeyboardOffset
        {
            get => (bool)GetValue(HasKeyboardOffsetProperty);
            set => SetValue(HasKeyboardOffsetProperty, value);
        }

        /// <summary>
        /// The entry and exit animation; held but not played.
        /// </summary>
        public ScaleAnimation Animation
        {
            get => (ScaleAnimation)GetValue(AnimationProperty);
            set => SetValue(AnimationProperty, value);
        }

        /// <summary>
        /// Called by a renderer when the user clicks the background around the popup.
        /// The popup is removed from the popup stack when <see cref="OnBackgroundClicked"/>
        /// returns true (by default, when <see cref="CloseWhenBackgroundIsClicked"/> is set).
        /// Returns whether the popup was closed.
        /// </summary>
        public async Task<bool> SendBackgroundClickAsync()
        {
            if (!OnBackgroundClicked())
            {
                return false;
            }

            if (!PopupNavigation.Instance.PopupStack.Contains(this))
            {
                return false;
            }

            await PopupNavigation.Instance.RemovePageAsync(this);
            return true;
        }

        /// <summary>
        /// Decides whether a background click closes the popup.
        /// </summary>
        /// <summary>
        /// A popup does not keep the back key by default, so the caller removes it.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return false;
        }

        protected virtual bool OnBackgroundClicked()
        {
            return CloseWhenBackgroundIsClicked;
        }
    }
}
