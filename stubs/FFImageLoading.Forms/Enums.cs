// Stands in for FFImageLoading's CacheType and LoadingPriority enums. Plain stand-in.
namespace FFImageLoading.Cache
{
    /// <summary>Where an image is cached.</summary>
    public enum CacheType
    {
        None,
        Memory,
        Disk,
        All
    }
}

namespace FFImageLoading.Work
{
    /// <summary>The order in which queued images are loaded.</summary>
    public enum LoadingPriority
    {
        Lowest,
        Low,
        Normal,
        High,
        Highest
    }
}
