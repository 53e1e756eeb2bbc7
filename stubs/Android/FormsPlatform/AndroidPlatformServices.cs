// Stand-in for the Android platform services of Xamarin.Forms (Xamarin.Forms.Platform.Android).
// Real work: the main thread, timers, named font sizes, hashes, streams and an isolated store in the
// app's data folder; animations finish at once (there is no screen to animate on); OpenUri and
// QuitApplication are passed to whoever listens (the host).
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public class AndroidPlatformServices : IPlatformServices
    {
        private static readonly HttpClient Http = new HttpClient();
        private static int pendingFirstTimers;

        private readonly Context context;
        private readonly SynchronizationContext mainContext;
        private readonly int mainThreadId;

        public AndroidPlatformServices(Context context, SynchronizationContext mainContext, int mainThreadId)
        {
            this.context = context;
            this.mainContext = mainContext;
            this.mainThreadId = mainThreadId;
        }

        /// <summary>Raised with the URI of Device.OpenUri (no browser opens here).</summary>
        public static event Action<Uri> UriOpened;

        /// <summary>
        /// Timers started with Device.StartTimer that are not due for the first time yet; the host
        /// counts them as work in progress (a repeating timer no longer counts after its first tick).
        /// </summary>
        public static int PendingFirstTimers => Volatile.Read(ref pendingFirstTimers);

        public bool IsInvokeRequired => Thread.CurrentThread.ManagedThreadId != mainThreadId;

        public string RuntimePlatform => Device.Android;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action)
        {
            mainContext.Post(_ => action(), null);
        }

        public Ticker CreateTicker()
        {
            return new ImmediateTicker(mainContext);
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public string GetHash(string input)
        {
            return GetMD5Hash(input);
        }

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(input));
                return string.Concat(hash.Select(b => b.ToString("x2")));
            }
        }

        /// <summary>Android's font sizes in scaled pixels.</summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro:
                    return 10;
                case NamedSize.Small:
                    return 14;
                case NamedSize.Medium:
                    return 17;
                case NamedSize.Large:
                    return 22;
                case NamedSize.Body:
                    return 16;
                case NamedSize.Caption:
                    return 12;
                case NamedSize.Header:
                    return 96;
                case NamedSize.Title:
                    return 24;
                case NamedSize.Subtitle:
                    return 16;
                default:
                    return 14;
            }
        }

        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            HttpResponseMessage response = await Http.GetAsync(uri, cancellationToken).ConfigureAwait(false);
            return response.IsSuccessStatusCode ? await response.Content.ReadAsStreamAsync().ConfigureAwait(false) : null;
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            return new DataFolderStorage();
        }

        public void OpenUriAction(Uri uri)
        {
            UriOpened?.Invoke(uri);
        }

        /// <summary>Runs the callback on the main thread after each interval while it returns true.</summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Interlocked.Increment(ref pendingFirstTimers);
            Schedule(interval, callback, true);
        }

        public void QuitApplication()
        {
            (context as Activity)?.Finish();
        }

        /// <summary>Views have no native size here; every view measures as 100 x 40.</summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(new Size(100, 40));
        }

        private void Schedule(TimeSpan interval, Func<bool> callback, bool first)
        {
            Timer timer = null;
            timer = new Timer(_ =>
            {
                timer.Dispose();
                mainContext.Post(__ =>
                {
                    if (callback())
                    {
                        Schedule(interval, callback, false);
                    }
                }, null);
                if (first)
                {
                    Interlocked.Decrement(ref pendingFirstTimers);
                }
            });
            timer.Change(interval < TimeSpan.Zero ? TimeSpan.Zero : interval, Timeout.InfiniteTimeSpan);
        }

        /// <summary>
        /// The animation clock: when an animation starts, the next main-thread turn finishes every
        /// running animation, so animations end in their final state at once (an animation that
        /// repeats is finished again one frame, 16 ms, later).
        /// </summary>
        private class ImmediateTicker : Ticker
        {
            private readonly SynchronizationContext mainContext;
            private bool enabled;

            public ImmediateTicker(SynchronizationContext mainContext)
            {
                this.mainContext = mainContext;
            }

            protected override void EnableTimer()
            {
                enabled = true;
                mainContext.Post(_ => Tick(), null);
            }

            protected override void DisableTimer()
            {
                enabled = false;
            }

            private void Tick()
            {
                if (enabled)
                {
                    SendFinish();
                }
                if (enabled)
                {
                    Task.Delay(16).ContinueWith(_ => mainContext.Post(__ => Tick(), null), TaskScheduler.Default);
                }
            }
        }
    }

    /// <summary>Screen of a 1080 x 2160 phone at 2.75 density (about 393 x 785 units).</summary>
    public class AndroidDeviceInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 2160);

        public override Size ScaledScreenSize => new Size(1080 / ScalingFactor, 2160 / ScalingFactor);

        public override double ScalingFactor => 2.75;
    }

    /// <summary>The system styles of Device.Styles (title, subtitle, body, caption, list items).</summary>
    public class AndroidSystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary
            {
                [Device.Styles.TitleStyleKey] = LabelStyle(24),
                [Device.Styles.SubtitleStyleKey] = LabelStyle(16),
                [Device.Styles.BodyStyleKey] = LabelStyle(16),
                [Device.Styles.CaptionStyleKey] = LabelStyle(12),
                [Device.Styles.ListItemTextStyleKey] = LabelStyle(16),
                [Device.Styles.ListItemDetailTextStyleKey] = LabelStyle(14)
            };
        }

        private static Style LabelStyle(double fontSize)
        {
            var style = new Style(typeof(Label));
            style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = fontSize });
            return style;
        }
    }

    /// <summary>The app's isolated store: the "isolated-store" folder in its data folder.</summary>
    public class DataFolderStorage : IIsolatedStorageFile
    {
        private readonly string root;

        public DataFolderStorage()
        {
            string dataDir = Environment.GetEnvironmentVariable("EVVOTIX_DATA_DIR");
            if (string.IsNullOrEmpty(dataDir))
            {
                dataDir = Path.Combine(Path.GetTempPath(), "Evvotix");
            }
            root = Path.Combine(dataDir, "isolated-store");
            Directory.CreateDirectory(root);
        }

        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(Full(path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path)
        {
            return Task.FromResult(Directory.Exists(Full(path)));
        }

        public Task<bool> GetFileExistsAsync(string path)
        {
            return Task.FromResult(File.Exists(Full(path)));
        }

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path)
        {
            return Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
        }

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access)
        {
            return Task.FromResult<Stream>(new FileStream(Full(path), mode, access));
        }

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }

        private string Full(string path)
        {
            return Path.Combine(root, path);
        }
    }
}
