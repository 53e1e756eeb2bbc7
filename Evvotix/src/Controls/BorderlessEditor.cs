/*
 * Subclasses the Xamarin.Forms Editor without adding any behavior, giving it a separate type.
 */
using Xamarin.Forms;

namespace Evvotix.Controls
{
    public class BorderlessEditor : Editor
    {
        public BorderlessEditor()
        {

        }
    }
}
