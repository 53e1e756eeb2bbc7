// Stand-in for Xamarin.CommunityToolkit.Converters.ValueConverterExtension.
// Real work: lets XAML write a converter as a markup extension, e.g. {xct:IsNotNullOrEmptyConverter}.
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Xamarin.CommunityToolkit.Converters
{
    /// <summary>
    /// Base of the converters: used as a markup extension, a converter provides itself.
    /// </summary>
    public abstract class ValueConverterExtension : IMarkupExtension<IValueConverter>
    {
        public IValueConverter ProvideValue(IServiceProvider serviceProvider)
        {
            return (IValueConverter)this;
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return ProvideValue(serviceProvider);
        }
    }
}
