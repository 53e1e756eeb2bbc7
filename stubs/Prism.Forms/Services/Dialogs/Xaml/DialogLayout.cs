// Stand-in for Prism.Services.Dialogs.Xaml.DialogLayout (Prism 7.2): the attached properties that a
// dialog view sets in XAML. Plain stand-in: DialogService reads CloseOnBackgroundTapped; the others
// are kept for a renderer to read (size relative to the page, bounds, mask).
using Xamarin.Forms;

namespace Prism.Services.Dialogs.Xaml
{
    public static class DialogLayout
    {
        /// <summary>True: a tap outside the dialog closes it (see DialogService.TapDialogBackground).</summary>
        public static readonly BindableProperty CloseOnBackgroundTappedProperty =
            BindableProperty.CreateAttached("CloseOnBackgroundTapped", typeof(bool?), typeof(DialogLayout), null);

        // The relative sizes are plain doubles (-1: not set) so that XamlC can assign an
        // <OnIdiom x:TypeArguments="x:Double"> property element to them.

        /// <summary>Width as a fraction of the page's width; -1 when not set.</summary>
        public static readonly BindableProperty RelativeWidthRequestProperty =
            BindableProperty.CreateAttached("RelativeWidthRequest", typeof(double), typeof(DialogLayout), -1d);

        /// <summary>Height as a fraction of the page's height; -1 when not set.</summary>
        public static readonly BindableProperty RelativeHeightRequestProperty =
            BindableProperty.CreateAttached("RelativeHeightRequest", typeof(double), typeof(DialogLayout), -1d);

        /// <summary>Proportional AbsoluteLayout bounds of the dialog (default: centered, own size).</summary>
        public static readonly BindableProperty LayoutBoundsProperty =
            BindableProperty.CreateAttached("LayoutBounds", typeof(Rectangle), typeof(DialogLayout), new Rectangle(0.5, 0.5, -1, -1));

        /// <summary>Whether a mask covers the page under the dialog.</summary>
        public static readonly BindableProperty UseMaskProperty =
            BindableProperty.CreateAttached("UseMask", typeof(bool?), typeof(DialogLayout), null);

        /// <summary>A view to use as the mask.</summary>
        public static readonly BindableProperty MaskProperty =
            BindableProperty.CreateAttached("Mask", typeof(View), typeof(DialogLayout), null);

        /// <summary>A style for the default mask, set on a page.</summary>
        public static readonly BindableProperty MaskStyleProperty =
            BindableProperty.CreateAttached("MaskStyle", typeof(Style), typeof(DialogLayout), null);

        public static bool? GetCloseOnBackgroundTapped(BindableObject view) => (bool?)view.GetValue(CloseOnBackgroundTappedProperty);

        public static double GetRelativeWidthRequest(BindableObject view) => (double)view.GetValue(RelativeWidthRequestProperty);

        public static double GetRelativeHeightRequest(BindableObject view) => (double)view.GetValue(RelativeHeightRequestProperty);

        public static Rectangle GetLayoutBounds(BindableObject view) => (Rectangle)view.GetValue(LayoutBoundsProperty);

        public static bool? GetUseMask(BindableObject view) => (bool?)view.GetValue(UseMaskProperty);

        public static View GetMask(BindableObject view) => (View)view.GetValue(MaskProperty);

        public static Style GetMaskStyle(BindableObject view) => (Style)view.GetValue(MaskStyleProperty);
    }
}
