// Stands in for Lottie.Forms.AnimationView. Plain stand-in: a Forms view that holds the
// animation file name and settings and whether it is playing; nothing is drawn.
using Xamarin.Forms;

namespace Lottie.Forms
{
    /// <summary>What the animation does when it reaches its end.</summary>
    public enum RepeatMode
    {
        Restart,
        Reverse
    }

    public class AnimationView : View
    {
        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(string), typeof(AnimationView), null);

        public static readonly BindableProperty AutoPlayProperty =
            BindableProperty.Create(nameof(AutoPlay), typeof(bool), typeof(AnimationView), false,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    if ((bool)newValue)
                    {
                        ((AnimationView)bindable).PlayAnimation();
                    }
                });

        public static readonly BindableProperty CacheCompositionProperty =
            BindableProperty.Create(nameof(CacheComposition), typeof(bool), typeof(AnimationView), false);

        public static readonly BindableProperty RepeatModeProperty =
            BindableProperty.Create(nameof(RepeatMode), typeof(RepeatMode), typeof(AnimationView), RepeatMode.Restart);

        /// <summary>The animation's file name, e.g. "Splash.json".</summary>
        public string Animation
        {
            get { return (string)GetValue(AnimationProperty); }
            set { SetValue(AnimationProperty, value); }
        }

        /// <summary>Starts playing as soon as it is set to true.</summary>
        public bool AutoPlay
        {
            get { return (bool)GetValue(AutoPlayProperty); }
            set { SetValue(AutoPlayProperty, value); }
        }

        public bool CacheComposition
        {
            get { return (bool)GetValue(CacheCompositionProperty); }
            set { SetValue(CacheCompositionProperty, value); }
        }

        public RepeatMode RepeatMode
        {
            get { return (RepeatMode)GetValue(RepeatModeProperty); }
            set { SetValue(RepeatModeProperty, value); }
        }

        /// <summary>True between PlayAnimation and PauseAnimation.</summary>
        public bool IsAnimating { get; private set; }

        public void PlayAnimation()
        {
            IsAnimating = true;
        }

        public void PauseAnimation()
        {
            IsAnimating = false;
        }
    }
}
