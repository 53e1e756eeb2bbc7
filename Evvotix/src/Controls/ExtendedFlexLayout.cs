/*
 * Lets XAML set ItemsSource and ItemTemplate as ordinary bindable properties of a FlexLayout, and
 * passes each change on to BindableLayout's attached properties, which build and rebuild the
 * children.
 */
using System.Collections;
using Xamarin.Forms;

namespace Evvotix.Controls
{
    /// <summary>
    /// A FlexLayout that makes one child per item of ItemsSource from ItemTemplate (through
    /// BindableLayout).
    /// </summary>
    public class ExtendedFlexLayout : FlexLayout
    {
        /// <summary>
        /// Only changes are passed on: a property left at its default null never reaches
        /// BindableLayout, while setting it back to null hands null on.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ExtendedFlexLayout),
                propertyChanged: (bindable, oldValue, newValue) => BindableLayout.SetItemsSource(bindable, (IEnumerable)newValue));

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(ExtendedFlexLayout),
                propertyChanged: (bindable, oldValue, newValue) => BindableLayout.SetItemTemplate(bindable, (DataTemplate)newValue));

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }
    }
}
