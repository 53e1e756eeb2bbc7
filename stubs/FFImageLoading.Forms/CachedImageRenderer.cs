// Stands in for FFImageLoading.Forms.Platform.CachedImageRenderer. Plain stand-in: there is no
// platform renderer here, so Init does nothing.
namespace FFImageLoading.Forms.Platform
{
    public static class CachedImageRenderer
    {
        public static void Init(bool? enableFastRenderer)
        {
        }
    }
}
