// Stand-in for the alert and action-sheet part of the Xamarin.Forms Android platform. Real work:
// Page.DisplayAlert and Page.DisplayActionSheet arrive here (through MessagingCenter, as on Android)
// and stay open until the host answers them (a button) or dismisses them (back key).
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public enum PlatformAlertKind
    {
        Alert,
        ActionSheet
    }

    /// <summary>An open alert or action sheet.</summary>
    public sealed class PlatformAlert
    {
        private readonly AlertArguments alert;
        private readonly ActionSheetArguments sheet;

        internal PlatformAlert(AlertArguments alert)
        {
            this.alert = alert;
            Kind = PlatformAlertKind.Alert;
            Title = alert.Title;
            Message = alert.Message;
            CancelButton = alert.Cancel;
            Buttons = new[] { alert.Accept, alert.Cancel }.Where(b => b != null).ToList();
        }

        internal PlatformAlert(ActionSheetArguments sheet)
        {
            this.sheet = sheet;
            Kind = PlatformAlertKind.ActionSheet;
            Title = sheet.Title;
            CancelButton = sheet.Cancel;
            var buttons = new List<string>();
            if (sheet.Destruction != null)
            {
                buttons.Add(sheet.Destruction);
            }
            buttons.AddRange(sheet.Buttons ?? Enumerable.Empty<string>());
            if (sheet.Cancel != null)
            {
                buttons.Add(sheet.Cancel);
            }
            Buttons = buttons;
        }

        public PlatformAlertKind Kind { get; }

        public string Title { get; }

        /// <summary>The alert's message; null for an action sheet.</summary>
        public string Message { get; }

        /// <summary>The buttons in the order shown: alert accept, cancel; sheet destruction, others, cancel.</summary>
        public IReadOnlyList<string> Buttons { get; }

        public string CancelButton { get; }

        /// <summary>Presses the button with this text (or, failing that, this 1-based number). False when there is none.</summary>
        public bool Answer(string button)
        {
            string text = Buttons.FirstOrDefault(b => string.Equals(b.Trim(), button?.Trim(), StringComparison.OrdinalIgnoreCase));
            if (text == null && int.TryParse(button, out int number) && number >= 1 && number <= Buttons.Count)
            {
                text = Buttons[number - 1];
            }
            if (text == null)
            {
                return false;
            }
            if (alert != null)
            {
                Close(() => alert.SetResult(alert.Accept != null && text == alert.Accept));
            }
            else
            {
                Close(() => sheet.SetResult(text));
            }
            return true;
        }

        /// <summary>Back key: an alert answers false (its cancel); an action sheet answers null, as on Android.</summary>
        public void Dismiss()
        {
            if (alert != null)
            {
                Close(() => alert.SetResult(false));
            }
            else
            {
                Close(() => sheet.SetResult(null));
            }
        }

        private void Close(Action setResult)
        {
            PlatformAlerts.Remove(this);
            setResult();
        }
    }

    public static class PlatformAlerts
    {
        private static readonly object Subscriber = new object();
        private static readonly List<PlatformAlert> OpenAlerts = new List<PlatformAlert>();

        /// <summary>The open alerts and action sheets, oldest first; the last one is on top.</summary>
        public static IReadOnlyList<PlatformAlert> Open => OpenAlerts.ToList();

        /// <summary>Raised after an alert opens or closes.</summary>
        public static event EventHandler Changed;

        /// <summary>Answers every open alert with its cancel (when the app goes away).</summary>
        public static void DismissAll()
        {
            foreach (var alert in Open.AsEnumerable().Reverse())
            {
                alert.Dismiss();
            }
        }

        internal static void Subscribe()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(Subscriber, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(Subscriber, Page.ActionSheetSignalName);
            MessagingCenter.Subscribe<Page, AlertArguments>(Subscriber, Page.AlertSignalName, (page, arguments) => Add(new PlatformAlert(arguments)));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(Subscriber, Page.ActionSheetSignalName, (page, arguments) => Add(new PlatformAlert(arguments)));
        }

        internal static void Remove(PlatformAlert alert)
        {
            if (OpenAlerts.Remove(alert))
            {
                Changed?.Invoke(null, EventArgs.Empty);
            }
        }

        private static void Add(PlatformAlert alert)
        {
            OpenAlerts.Add(alert);
            Changed?.Invoke(null, EventArgs.Empty);
        }
    }
}
