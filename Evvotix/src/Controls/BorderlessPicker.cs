/*
 * Subclasses the Xamarin.Forms Picker without adding any behavior, giving it a separate type.
 */
using Xamarin.Forms;

namespace Evvotix.Controls
{
    public class BorderlessPicker : Picker
    {
        public BorderlessPicker()
        {

        }
    }
}
