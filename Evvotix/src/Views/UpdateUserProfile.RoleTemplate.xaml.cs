/*
 * Builds the item template for a list in the profile view. Each item becomes a rounded Frame
 * around an image button: the item supplies the image and the frame's look, and a tap runs a
 * command on the page's view model with the item as its parameter.
 */
using Xamarin.Forms;

namespace Evvotix.Views
{
    public partial class UpdateUserProfile
    {
        private DataTemplate CreateRoleTemplate()
        {
            // The factory runs once for each rendered item, so every item gets its own button and
            // frame.
            return new DataTemplate(() =>
            {
                var roleButton = new ImageButton
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    Aspect = Aspect.AspectFit,
                    BorderWidth = 0,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    IsEnabled = true,
                    VerticalOptions = LayoutOptions.Center
                };
                // The command is read from UpdateProfile's BindingContext, since this button's own
                // context is the data item.
                roleButton.SetBinding(ImageButton.CommandProperty, new Binding("BindingContext.SelectedAvatarCommand", source: this.UpdateProfile));
                // The path "." passes the tapped item itself as the command argument.
                roleButton.SetBinding(ImageButton.CommandParameterProperty, new Binding("."));
                roleButton.SetBinding(ImageButton.SourceProperty, new Binding("Image"));

                var role = new Frame
                {
                    StyleId = "Role",
                    Margin = new Thickness(0),
                    CornerRadius = 5f,
                    HorizontalOptions = LayoutOptions.Center,
                    Content = roleButton
                };
                // Padding, shadow and background are bound to item properties, so changing them on
                // an item redraws only that item's frame.
                role.SetBinding(Xamarin.Forms.Layout.PaddingProperty, new Binding("Avatarborder", BindingMode.TwoWay));
                role.SetBinding(Frame.HasShadowProperty, new Binding("AvatarFrameShadow", BindingMode.TwoWay));
                role.SetBinding(VisualElement.BackgroundColorProperty, new Binding("FrameBackground", BindingMode.TwoWay));

                return role;
            });
        }
    }
}
