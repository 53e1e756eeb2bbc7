/*
 * Lets XAML animate a ProgressBar by binding AnimatedProgress instead of Progress. Each change of
 * that attached value starts ProgressTo from the bar's current progress to the new value. The
 * duration and easing are read from the two companion properties at the moment of the change, so
 * they must already be set when the value changes.
 */
using System.Reflection;
using Xamarin.Forms;

namespace Evvotix.Effects
{
    /// <summary>
    /// Attached properties that move a ProgressBar to AnimatedProgress over
    /// AnimatedProgressAnimationTime milliseconds with the easing named by AnimatedProgressEasing
    /// (an Easing field name such as "Linear").
    /// </summary>
    public static class AttachedProperties
    {
        public static readonly BindableProperty AnimatedProgressProperty =
            BindableProperty.CreateAttached("AnimatedProgress", typeof(double), typeof(AttachedProperties), 0d,
                propertyChanged: OnAnimatedProgressChanged);

        public static readonly BindableProperty AnimatedProgressAnimationTimeProperty =
            BindableProperty.CreateAttached("AnimatedProgressAnimationTime", typeof(int), typeof(AttachedProperties), 800);

        public static readonly BindableProperty AnimatedProgressEasingProperty =
            BindableProperty.CreateAttached("AnimatedProgressEasing", typeof(string), typeof(AttachedProperties), "Linear");

        public static double GetAnimatedProgress(BindableObject view) => (double)view.GetValue(AnimatedProgressProperty);

        public static void SetAnimatedProgress(BindableObject view, double value) => view.SetValue(AnimatedProgressProperty, value);

        public static int GetAnimatedProgressAnimationTime(BindableObject view) => (int)view.GetValue(AnimatedProgressAnimationTimeProperty);

        public static void SetAnimatedProgressAnimationTime(BindableObject view, int value) => view.SetValue(AnimatedProgressAnimationTimeProperty, value);

        public static string GetAnimatedProgressEasing(BindableObject view) => (string)view.GetValue(AnimatedProgressEasingProperty);

        public static void SetAnimatedProgressEasing(BindableObject view, string value) => view.SetValue(AnimatedProgressEasingProperty, value);

        /// <summary>
        /// Called only when the value really changes, so setting the same target twice starts no
        /// new animation. On anything but a ProgressBar it does nothing.
        /// </summary>
        private static void OnAnimatedProgressChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is ProgressBar progressBar))
                return;

            double target = (double)newValue;
            // Without a renderer there is nothing to animate: the bar takes its value at once.
            if (!progressBar.IsPlatformEnabled)
            {
                progressBar.Progress = target;
                return;
            }
            // Looks up a public static field of Easing by its exact name; for example, "CubicIn"
            // gives Easing.CubicIn. A null name, an unknown or misspelt name, or a field that is
            // not an Easing all end in Easing.Linear.
            var easing = typeof(Easing).GetField(GetAnimatedProgressEasing(progressBar) ?? "Linear", BindingFlags.Public | BindingFlags.Static)?.GetValue(null) as Easing;
            progressBar.ProgressTo(target, (uint)GetAnimatedProgressAnimationTime(progressBar), easing ?? Easing.Linear);
        }
    }
}
