/*
 * Defines an attached Errors property for Xamarin.Forms elements that marks views having
 * validation errors. Binding a view's Errors to a collection of messages triggers
 * OnPropertyErrorsChanged. That handler adds a BorderEffect when the collection is non-empty and
 * removes it when the collection becomes empty.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Evvotix.Effects;
using Xamarin.Forms;

namespace Evvotix.Validator
{
    public static class Validation
    {
        /// <summary>
        /// Defaults to the validator's shared empty collection, so an unbound view starts with no
        /// errors and no border.
        /// </summary>
        public static readonly BindableProperty ErrorsProperty =
            BindableProperty.CreateAttached(
                "Errors",
                typeof(ReadOnlyCollection<string>),
                typeof(Validation),
                Validator.EmptyErrorsCollection,
                BindingMode.OneWay,
                propertyChanged: OnPropertyErrorsChanged);

        public static ReadOnlyCollection<string> GetErrors(BindableObject element)
        {
            return (ReadOnlyCollection<string>)element.GetValue(ErrorsProperty);
        }

        public static void SetErrors(BindableObject element, ReadOnlyCollection<string> value)
        {
            element.SetValue(ErrorsProperty, value);
        }

        private static void OnPropertyErrorsChanged(BindableObject element, object oldValue, object newValue)
        {
            var view = element as View;

            // Only View elements get effects, and a change from or to null is ignored.
            if (view == null || oldValue == null || newValue == null)
            {
                return;
            }

            if (((ReadOnlyCollection<string>)newValue).Any())
            {
                // The check keeps repeated non-empty updates from stacking several border effects
                // on one view.
                if (!view.Effects.Any(e => e is BorderEffect))
                {
                    view.Effects.Add(new BorderEffect());
                }
            }
            else
            {
                // Only the first BorderEffect found is removed, which matches the single one added
                // above.
                var effect = view.Effects.FirstOrDefault(e => e is BorderEffect);
                if (effect != null)
                {
                    view.Effects.Remove(effect);
                }
            }
        }
    }
}
