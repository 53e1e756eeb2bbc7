/*
 * Subclasses the Xamarin.Forms CollectionView without adding any behavior, giving it a separate
 * type.
 */
using Xamarin.Forms;

namespace Evvotix.Controls
{
    public class CustomCollectionView : CollectionView
    {
        public CustomCollectionView()
        {
        }
    }
}
