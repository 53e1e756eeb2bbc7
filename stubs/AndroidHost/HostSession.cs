// The console host: one run of the app, as Android and the Forms renderer run it. Real work: starts
// the replacement server (unless one answers), the app's main thread and MainActivity (OnCreate,
// OnStart, OnResume as Android calls them), keeps the popups and dialogs above the pages, turns each
// command into the touch, key or system event it stands for, waits until the app is idle and shows
// the top screen. Program.Main and the tests use it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Acr.UserDialogs;
using Android.Content;
using LmsServer;
using Microsoft.AspNetCore.Builder;
using Plugin.FirebasePushNotification;
using Prism.Services.Dialogs;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace AndroidHost
{
    public sealed partial class HostSession : IDisposable
    {
        public const string Help =
@"commands:
  tap N             tap element N (button, tappable view, list item, tab, toolbar item, switch, checkbox,
                    link of a web page, popup or dialog background; on a search box: its search key)
  type N text       type text into entry/editor/search N (also a date yyyy-MM-dd, a time HH:mm, a number; "" empties it)
  pick N option     choose an option of picker N, by its number as shown or by its text
  select N          select list item N (as a tap on the row: selection, ItemTapped)
  back              the back key (an open alert is closed with its cancel)
  answer BUTTON     press a button of the open alert or action sheet (its text, or its number)
  network on|off    the device's network
  link URL          open an app link while the app runs
  push key=value …  a push notification arrives (values may be ""quoted"")
  token VALUE       the push service gives the device a new token (a token refresh)
  file PATH         the file the next file pick returns
  wait [SECONDS]    let time pass (default 1), then show the screen
  show              show the screen
  quit              close the app";

        private const string DataDirVariable = "EVVOTIX_DATA_DIR";

        private readonly ScreenReader reader = new ScreenReader();
        private readonly List<string> messages = new List<string>();
        private readonly List<string> errors = new List<string>();
        private readonly List<object> overlays = new List<object>();
        private MainLoop loop;
        private WorkMonitor monitor;
        private WebApplication server;
        private FormsAppCompatActivity activity;
        private Screen lastScreen;
        private string previousDataDir;
        private bool createdDataDir;
        private bool started;
        private bool disposed;
        private Action<string> onToast;
        private Action<string> onDialogMessage;
        private EventHandler<string> onBrowser;
        private Action<Uri> onOpenUri;

        public HostOptions Options { get; private set; }

        /// <summary>The app's data folder (EVVOTIX_DATA_DIR) for this run.</summary>
        public string DataDir { get; private set; }

        /// <summary>The running activity (MainActivity).</summary>
        public FormsAppCompatActivity Activity => activity;

        /// <summary>The app's main thread; Invoke runs code there.</summary>
        public MainLoop MainLoop => loop;

        /// <summary>True once the activity finished (back at the root, or the app quit).</summary>
        public bool HasExited { get; private set; }

        /// <summary>The screen shown last.</summary>
        public Screen LastScreen => lastScreen;

        /// <summary>Every error of this run: exceptions that escaped the app's code on the main thread, failed commands.</summary>
        public IReadOnlyList<string> Errors
        {
            get
            {
                lock (messages)
                {
                    return errors.ToList();
                }
            }
        }

        public static bool IsQuit(string command)
        {
            string verb = command.Trim().Split(' ')[0].ToLowerInvariant();
            return verb == "quit" || verb == "exit";
        }

        /// <summary>Starts the app as Android starts it from the launcher (or for Options.Link) and returns the first screen.</summary>
        public string Start(HostOptions options = null)
        {
            if (started)
            {
                throw new InvalidOperationException("This session has started already.");
            }
            started = true;
            Options = options ?? new HostOptions();

            previousDataDir = Environment.GetEnvironmentVariable(DataDirVariable);
            if (Options.DataDir == null)
            {
                DataDir = Path.Combine(Path.GetTempPath(), "evvotix-host-" + Guid.NewGuid().ToString("N").Substring(0, 12));
                createdDataDir = true;
            }
            else
            {
                DataDir = Path.GetFullPath(Options.DataDir);
            }
            Directory.CreateDirectory(DataDir);
            Environment.SetEnvironmentVariable(DataDirVariable, DataDir);

            if (Options.StartServer)
            {
                StartServer();
            }
            Connectivity.SetNetworkAccess(Options.Offline ? NetworkAccess.None : NetworkAccess.Internet);
            FilePicker.SetNextFile(null);

            loop = new MainLoop();
            monitor = new WorkMonitor { IsMainThread = () => loop.IsMainThread };
            loop.UnhandledException += ex => AddError("the app failed: " + Describe(ex));
            loop.AfterEachItem = AfterEachItem;
            Subscribe();

            try
            {
                loop.Invoke(() =>
                {
                    monitor.MarkAppThread();
                    Type type = Type.GetType(Options.ActivityType, true);
                    activity = (FormsAppCompatActivity)Activator.CreateInstance(type);
                    if (!string.IsNullOrWhiteSpace(Options.Link))
                    {
                        activity.Intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(Options.Link.Trim()));
                    }
                    activity.OverlayBackPressed = OverlayBackPressed;
                    activity.Finished += (sender, e) => OnFinished();
                    activity.PerformCreate(null);
                    activity.PerformStart();
                    activity.PerformResume();
                    AfterEachItem();
                });
            }
            catch (Exception ex)
            {
                AddError("the app failed to start: " + Describe(ex));
            }
            WaitIdle();
            return Output();
        }

        /// <summary>Runs one command (see Help), waits until the app is idle and returns the messages and the screen.</summary>
        public string Execute(string command)
        {
            if (!started || disposed)
            {
                return "(the host is not running)";
            }
            command = (command ?? string.Empty).Trim();
            string verb = command.Split(' ')[0].ToLowerInvariant();
            string rest = command.Length > verb.Length ? command.Substring(verb.Length).Trim() : string.Empty;

            if (IsQuit(command))
            {
                Dispose();
                return Drain() + "(the app was closed)";
            }
            if (HasExited && verb != "show" && verb != "help")
            {
                return Drain() + "(the app has exited)";
            }

            try
            {
                switch (verb)
                {
                    case "tap":
                        WithElement(rest, 0, (element, _) => Tap(element));
                        break;
                    case "type":
                        WithElement(rest, 1, (element, text) => TypeInto(element, text));
                        break;
                    case "pick":
                        WithElement(rest, 1, (element, option) => Pick(element, option));
                        break;
                    case "select":
                        WithElement(rest, 0, (element, _) => Select(element));
                        break;
                    case "back":
                        OnMain(Back);
                        break;
                    case "answer":
                        OnMain(() => Answer(rest));
                        break;
                    case "network":
                        Network(rest);
                        break;
                    case "link":
                        Link(rest);
                        break;
                    case "push":
                        Push(rest);
                        break;
                    case "token":
                        Token(rest);
                        break;
                    case "file":
                        PickedFile(rest);
                        break;
                    case "wait":
                        Wait(rest);
                        break;
                    case "show":
                    case "":
                        break;
                    case "help":
                        AddMessage(Help);
                        break;
                    default:
                        AddMessage("unknown command: " + verb + " (type help)");
                        break;
                }
            }
            catch (Exception ex)
            {
                AddError("the app failed: " + Describe(ex));
            }
            WaitIdle();
            return Output();
        }

        /// <summary>The screen now (without waiting for the app to be idle).</summary>
        public string Screen()
        {
            return ReadScreen().Text;
        }

        /// <summary>Waits until the app is idle (see HostOptions.Settle and MaxWait); false when it was still busy.</summary>
        public bool WaitIdle()
        {
            if (loop == null)
            {
                return true;
            }
            DateTime deadline = DateTime.UtcNow + Options.MaxWait;
            while (true)
            {
                bool idle = loop.IsQuiet(Options.Settle)
                    && monitor.ActiveRequests <= 0
                    && monitor.WorkOffMain <= 0
                    && ThreadPool.PendingWorkItemCount == 0
                    && AndroidPlatformServices.PendingFirstTimers <= 0
                    && monitor.PendingDelays(Options.MaxWait) == 0;
                if (idle)
                {
                    return true;
                }
                if (DateTime.UtcNow >= deadline)
                {
                    AddMessage("(the app is still busy after " + Options.MaxWait.TotalSeconds.ToString(CultureInfo.InvariantCulture) + " s)");
                    return false;
                }
                Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            disposed = true;
            if (loop != null)
            {
                TryOnMain(() =>
                {
                    if (activity != null && !HasExited)
                    {
                        activity.PerformPause();
                        activity.PerformStop();
                        activity.PerformDestroy();
                    }
                    PlatformAlerts.DismissAll();
                    while (DialogService.CloseTopDialog())
                    {
                    }
                    PopupNavigation.Instance.PopAllAsync(false);
                });
                loop.Dispose();
            }
            monitor?.Dispose();
            Unsubscribe();
            if (server != null)
            {
                try
                {
                    server.StopAsync().Wait(TimeSpan.FromSeconds(5));
                    ((IDisposable)server).Dispose();
                }
                catch (Exception)
                {
                }
                server = null;
            }
            Application.ClearCurrent();
            // The push service lives with the process: the next run starts with no subscribers and its start token.
            FirebasePushNotificationManager.Instance.Reset();
            if (started)
            {
                Environment.SetEnvironmentVariable(DataDirVariable, previousDataDir);
            }
            if (createdDataDir)
            {
                try
                {
                    Directory.Delete(DataDir, true);
                }
                catch (Exception)
                {
                }
            }
        }

        // ---- start and the renderer's turn ----

        private void StartServer()
        {
            string url = LmsHost.UrlFromArgs(Array.Empty<string>());
            if (Answers(url))
            {
                return;
            }
            LmsHost.Quiet = !Options.ServerLog;
            if (LmsHost.Quiet)
            {
                Environment.SetEnvironmentVariable("LMS_QUIET", "1");
            }
            try
            {
                server = LmsHost.Start(url);
            }
            catch (Exception ex)
            {
                AddError("the replacement server did not start at " + url + ": " + ex.Message);
            }
        }

        /// <summary>Whether something accepts connections at the URL's host and port.</summary>
        private static bool Answers(string url)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
            {
                return false;
            }
            try
            {
                using (var client = new TcpClient())
                {
                    return client.ConnectAsync(uri.Host, uri.Port).Wait(TimeSpan.FromMilliseconds(500)) && client.Connected;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>After each turn of the main thread: the pages' lifecycle, then the popups and dialogs.</summary>
        private void AfterEachItem()
        {
            activity?.FormsPlatform?.Update();
            UpdateOverlays();
        }

        /// <summary>Keeps the popups and dialogs in the order they came on screen (the last one on top).</summary>
        private void UpdateOverlays()
        {
            var now = new List<object>();
            now.AddRange(PopupNavigation.Instance.PopupStack);
            now.AddRange(DialogService.OpenDialogs);
            overlays.RemoveAll(o => !now.Contains(o));
            foreach (var overlay in now.Where(o => !overlays.Contains(o)))
            {
                overlays.Add(overlay);
                if (overlay is PopupPage popup)
                {
                    popup.IsPlatformEnabled = true;
                }
            }
        }

        /// <summary>
        /// The back key reaches the popups and dialogs before the pages: a popup gets
        /// OnBackButtonPressed (when it overrides it) and is closed unless that returned true; a dialog
        /// is closed through the dialog service.
        /// </summary>
        private bool OverlayBackPressed()
        {
            UpdateOverlays();
            object top = overlays.LastOrDefault();
            if (top is PopupPage popup)
            {
                bool keep = OverridesBackButton(popup) && popup.SendBackButtonPressed();
                if (!keep && PopupNavigation.Instance.PopupStack.Contains(popup))
                {
                    PopupNavigation.Instance.RemovePageAsync(popup);
                }
                return true;
            }
            if (top != null)
            {
                DialogService.CloseTopDialog();
                return true;
            }
            return false;
        }

        private static bool OverridesBackButton(PopupPage popup)
        {
            MethodInfo method = popup.GetType().GetMethod("OnBackButtonPressed", BindingFlags.Instance | BindingFlags.NonPublic);
            return method != null && typeof(PopupPage).IsAssignableFrom(method.DeclaringType);
        }

        private void OnFinished()
        {
            HasExited = true;
            AddMessage("(the app closed: the activity finished)");
            loop.Post(_ =>
            {
                activity.PerformPause();
                activity.PerformStop();
                activity.PerformDestroy();
            }, null);
        }

        private Screen ReadScreen()
        {
            return loop.Invoke(() =>
            {
                UpdateOverlays();
                var status = new List<string>();
                if (UserDialogs.IsLoading)
                {
                    status.Add("-- loading" + (string.IsNullOrEmpty(UserDialogs.LoadingTitle) ? string.Empty : ": " + UserDialogs.LoadingTitle) + " --");
                }
                lastScreen = reader.Read(Application.Current, overlays.ToList(), PlatformAlerts.Open, status);
                return lastScreen;
            });
        }

        private string Output()
        {
            string head = Drain();
            if (HasExited || loop == null)
            {
                return head + "== (the app has exited)";
            }
            string screen;
            try
            {
                screen = ReadScreen().Text;
            }
            catch (Exception ex)
            {
                AddError("the screen could not be read: " + Describe(ex));
                return Drain() + "== (no screen)";
            }
            return head + Drain() + screen;
        }

        /// <summary>The messages since the last output, one per line, each starting with "* ".</summary>
        private string Drain()
        {
            lock (messages)
            {
                var text = new StringBuilder();
                foreach (var message in messages)
                {
                    foreach (var line in message.Split('\n'))
                    {
                        text.Append("* ").AppendLine(line.TrimEnd('\r'));
                    }
                }
                messages.Clear();
                return text.ToString();
            }
        }

        private void AddMessage(string message)
        {
            lock (messages)
            {
                messages.Add(message);
            }
        }

        private void AddError(string message)
        {
            lock (messages)
            {
                errors.Add(message);
                messages.Add("error: " + message);
            }
        }

        private void OnMain(Action action)
        {
            loop.Invoke(action);
        }

        private void TryOnMain(Action action)
        {
            try
            {
                loop.Invoke(action);
            }
            catch (Exception ex)
            {
                AddError(Describe(ex));
            }
        }

        private static string Describe(Exception ex)
        {
            while ((ex is TargetInvocationException || ex is AggregateException) && ex.InnerException != null)
            {
                ex = ex.InnerException;
            }
            string where = ex.StackTrace?.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0);
            return ex.GetType().Name + ": " + ex.Message + (where != null ? " (" + where + ")" : string.Empty);
        }

        private void Subscribe()
        {
            onToast = text => AddMessage("toast: " + text);
            onDialogMessage = AddMessage;
            onBrowser = (sender, url) => AddMessage("browser opens " + url);
            onOpenUri = uri => AddMessage("opens " + uri);
            Android.Widget.Toast.Shown += onToast;
            UserDialogs.Message += onDialogMessage;
            Browser.UrlOpened += onBrowser;
            AndroidPlatformServices.UriOpened += onOpenUri;
        }

        private void Unsubscribe()
        {
            Android.Widget.Toast.Shown -= onToast;
            UserDialogs.Message -= onDialogMessage;
            Browser.UrlOpened -= onBrowser;
            AndroidPlatformServices.UriOpened -= onOpenUri;
        }
    }
}
