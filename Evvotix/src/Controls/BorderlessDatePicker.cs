/*
 * Subclasses the Xamarin.Forms DatePicker without adding any behavior, giving it a separate type.
 */
using Xamarin.Forms;

namespace Evvotix.Controls
{
    public class BorderlessDatePicker : DatePicker
    {
        public BorderlessDatePicker()
        {
        }
    }
}
