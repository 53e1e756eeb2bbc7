using System;
using System.Collections;
using System.Globalization;
using Xamarin.Forms;

namespace Evvotix.Converters
{
    /// <summary>
    /// Tells whether a list item sits at an even or odd position, for alternating tile styles:
    /// "even" for the 1st, 3rd, ... item, "odd" for the 2nd, 4th, ..., and null when the item is
    /// not found. The parameter names the list: the list view itself (its ItemsSource, or its
    /// BindableLayout items), a Binding whose Source is that view, or the items themselves.
    /// </summary>
    public class IndexValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var index = IndexOf(value, parameter);
            if (index < 0)
            {
                return null;
            }

            return index % 2 == 0 ? "even" : "odd";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The 0-based position of item among the items the parameter names, or -1. A Binding
        /// given as ConverterParameter is not evaluated by the binding engine, so its Source is
        /// taken as the list view.
        /// </summary>
        internal static int IndexOf(object item, object parameter)
        {
            var owner = parameter is Binding binding ? binding.Source : parameter;

            IEnumerable items;
            if (owner is ItemsView itemsView)
            {
                items = itemsView.ItemsSource;
            }
            else if (owner is BindableObject bindable)
            {
                items = BindableLayout.GetItemsSource(bindable);
            }
            else
            {
                items = owner as IEnumerable;
            }

            if (items == null || item == null)
            {
                return -1;
            }

            var index = 0;
            foreach (var candidate in items)
            {
                if (Equals(candidate, item))
                {
                    return index;
                }

                index++;
            }

            return -1;
        }
    }
}
