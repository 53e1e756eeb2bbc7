// Stand-in for Xamarin.CommunityToolkit.UI.Views.StateLayout.
// Real work: swaps a layout's children for the state view that matches its current state.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    /// <summary>
    /// Attached properties that let a layout (a Layout&lt;View&gt; such as StackLayout or Grid)
    /// show a different view per state.
    /// The rule, applied whenever CurrentState or the StateViews list changes:
    /// - if a state view's StateKey equals CurrentState, the layout's own children are taken out
    ///   (and kept aside, bindings intact) and that state view becomes the only child;
    /// - otherwise (None, or a state with no state view, such as Success without one) any state
    ///   view is taken out and the layout's own children are put back in their order.
    /// AnimateStateChanges is held but nothing is animated.
    /// </summary>
    public static class StateLayout
    {
        public static readonly BindableProperty CurrentStateProperty =
            BindableProperty.CreateAttached("CurrentState", typeof(LayoutState), typeof(StateLayout), LayoutState.None,
                propertyChanged: (bindable, oldValue, newValue) => Apply(bindable));

        public static readonly BindableProperty AnimateStateChangesProperty =
            BindableProperty.CreateAttached("AnimateStateChanges", typeof(bool), typeof(StateLayout), true);

        public static readonly BindableProperty StateViewsProperty =
            BindableProperty.CreateAttached("StateViews", typeof(IList<StateView>), typeof(StateLayout), null,
                defaultValueCreator: CreateStateViews,
                propertyChanged: (bindable, oldValue, newValue) => Apply(bindable));

        // The layout's own children while a state view is shown in their place.
        private static readonly BindableProperty HeldChildrenProperty =
            BindableProperty.CreateAttached("HeldChildren", typeof(List<View>), typeof(StateLayout), null);

        public static LayoutState GetCurrentState(BindableObject bindable)
        {
            return (LayoutState)bindable.GetValue(CurrentStateProperty);
        }

        public static void SetCurrentState(BindableObject bindable, LayoutState value)
        {
            bindable.SetValue(CurrentStateProperty, value);
        }

        public static bool GetAnimateStateChanges(BindableObject bindable)
        {
            return (bool)bindable.GetValue(AnimateStateChangesProperty);
        }

        public static void SetAnimateStateChanges(BindableObject bindable, bool value)
        {
            bindable.SetValue(AnimateStateChangesProperty, value);
        }

        public static IList<StateView> GetStateViews(BindableObject bindable)
        {
            return (IList<StateView>)bindable.GetValue(StateViewsProperty);
        }

        public static void SetStateViews(BindableObject bindable, IList<StateView> value)
        {
            bindable.SetValue(StateViewsProperty, value);
        }

        private static object CreateStateViews(BindableObject bindable)
        {
            var stateViews = new ObservableCollection<StateView>();
            stateViews.CollectionChanged += (sender, e) => Apply(bindable);
            return stateViews;
        }

        private static void Apply(BindableObject bindable)
        {
            if (!(bindable is Layout<View> layout))
            {
                return;
            }

            var stateViews = GetStateViews(layout) ?? new List<StateView>();
            var state = GetCurrentState(layout);
            var match = state == LayoutState.None
                ? null
                : stateViews.FirstOrDefault(view => view.StateKey == state);

            // Take out whatever state view is shown now.
            foreach (var child in layout.Children.OfType<StateView>().Where(stateViews.Contains).ToList())
            {
                layout.Children.Remove(child);
            }

            var held = (List<View>)layout.GetValue(HeldChildrenProperty);
            if (match != null)
            {
                if (held == null)
                {
                    held = layout.Children.ToList();
                    layout.SetValue(HeldChildrenProperty, held);
                }
                else
                {
                    // Children added while a state view was shown join the held ones.
                    held.AddRange(layout.Children);
                }

                layout.Children.Clear();
                layout.Children.Add(match);
            }
            else if (held != null)
            {
                layout.ClearValue(HeldChildrenProperty);
                for (var i = 0; i < held.Count; i++)
                {
                    layout.Children.Insert(i, held[i]);
                }
            }
        }
    }
}
