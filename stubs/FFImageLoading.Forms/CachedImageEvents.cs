// Stands in for FFImageLoading's CachedImageEvents and ImageInformation. Plain stand-in: the
// event data the app's Success handler reads; the stand-in image never raises it.
using System;
using FFImageLoading.Work;

namespace FFImageLoading.Forms
{
    public static class CachedImageEvents
    {
        /// <summary>Data for a successful image load.</summary>
        public class SuccessEventArgs : EventArgs
        {
            public SuccessEventArgs(ImageInformation imageInformation)
            {
                ImageInformation = imageInformation;
            }

            public ImageInformation ImageInformation { get; }
        }
    }
}

namespace FFImageLoading.Work
{
    /// <summary>Facts about a loaded image.</summary>
    public class ImageInformation
    {
        public int OriginalWidth { get; set; }

        public int OriginalHeight { get; set; }
    }
}
