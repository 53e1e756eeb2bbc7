// Stand-in for Xamarin.CommunityToolkit.Effects.TouchEffect.
// Real work: holds the tap command of a view; a renderer runs it through TryExecute.
// NativeAnimation is held but nothing is animated.
using System.Windows.Input;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Effects
{
    /// <summary>
    /// Attached properties that make any view tappable with a command. A renderer finds such
    /// views by <see cref="GetCommand"/> returning a command, and taps one with
    /// <see cref="TryExecute"/>.
    /// </summary>
    public static class TouchEffect
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.CreateAttached("Command", typeof(ICommand), typeof(TouchEffect), null);

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.CreateAttached("CommandParameter", typeof(object), typeof(TouchEffect), null);

        public static readonly BindableProperty NativeAnimationProperty =
            BindableProperty.CreateAttached("NativeAnimation", typeof(bool), typeof(TouchEffect), false);

        public static ICommand GetCommand(BindableObject bindable)
        {
            return (ICommand)bindable.GetValue(CommandProperty);
        }

        public static void SetCommand(BindableObject bindable, ICommand value)
        {
            bindable.SetValue(CommandProperty, value);
        }

        public static object GetCommandParameter(BindableObject bindable)
        {
            return bindable.GetValue(CommandParameterProperty);
        }

        public static void SetCommandParameter(BindableObject bindable, object value)
        {
            bindable.SetValue(CommandParameterProperty, value);
        }

        public static bool GetNativeAnimation(BindableObject bindable)
        {
            return (bool)bindable.GetValue(NativeAnimationProperty);
        }

        public static void SetNativeAnimation(BindableObject bindable, bool value)
        {
            bindable.SetValue(NativeAnimationProperty, value);
        }

        /// <summary>
        /// Taps the view: runs its command with its command parameter when the command exists
        /// and can execute. Returns whether the command ran.
        /// </summary>
        public static bool TryExecute(BindableObject bindable)
        {
            var command = GetCommand(bindable);
            var parameter = GetCommandParameter(bindable);
            if (command == null || !command.CanExecute(parameter))
            {
                return false;
            }

            command.Execute(parameter);
            return true;
        }
    }
}
