/*
 * Subclasses the Xamarin.Forms Entry without adding any behavior, giving it a separate type.
 */
using Xamarin.Forms;

namespace Evvotix.Controls
{
    public class BorderlessEntry : Entry
    {
        public BorderlessEntry()
        {
        }
    }
}
