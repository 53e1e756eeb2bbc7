// Stands in for FFImageLoading.Forms.CachedImage. Plain stand-in: a Forms Image that also
// carries the caching and loading settings the app sets; nothing is cached or downloaded.
using FFImageLoading.Cache;
using FFImageLoading.Work;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    /// <summary>
    /// An Image with FFImageLoading's extra settings. Source and Aspect come from Image, so
    /// CachedImage.SourceProperty and CachedImage.AspectProperty are Image's properties.
    /// </summary>
    public class CachedImage : Image
    {
        public static readonly BindableProperty CacheTypeProperty =
            BindableProperty.Create(nameof(CacheType), typeof(CacheType), typeof(CachedImage), CacheType.All);

        public static readonly BindableProperty ErrorPlaceholderProperty =
            BindableProperty.Create(nameof(ErrorPlaceholder), typeof(ImageSource), typeof(CachedImage), null);

        public static readonly BindableProperty LoadingPriorityProperty =
            BindableProperty.Create(nameof(LoadingPriority), typeof(LoadingPriority), typeof(CachedImage), LoadingPriority.Normal);

        public static readonly BindableProperty RetryCountProperty =
            BindableProperty.Create(nameof(RetryCount), typeof(int), typeof(CachedImage), 0);

        public static readonly BindableProperty DownsampleWidthProperty =
            BindableProperty.Create(nameof(DownsampleWidth), typeof(double), typeof(CachedImage), 0d);

        /// <summary>Where a loaded image would be cached.</summary>
        public CacheType CacheType
        {
            get { return (CacheType)GetValue(CacheTypeProperty); }
            set { SetValue(CacheTypeProperty, value); }
        }

        /// <summary>The image to show when Source cannot be loaded.</summary>
        [TypeConverter(typeof(ImageSourceConverter))]
        public ImageSource ErrorPlaceholder
        {
            get { return (ImageSource)GetValue(ErrorPlaceholderProperty); }
            set { SetValue(ErrorPlaceholderProperty, value); }
        }

        public LoadingPriority LoadingPriority
        {
            get { return (LoadingPriority)GetValue(LoadingPriorityProperty); }
            set { SetValue(LoadingPriorityProperty, value); }
        }

        /// <summary>How many times a failed load would be tried again.</summary>
        public int RetryCount
        {
            get { return (int)GetValue(RetryCountProperty); }
            set { SetValue(RetryCountProperty, value); }
        }

        /// <summary>The width the image would be decoded at; 0 keeps the original size.</summary>
        public double DownsampleWidth
        {
            get { return (double)GetValue(DownsampleWidthProperty); }
            set { SetValue(DownsampleWidthProperty, value); }
        }
    }
}
