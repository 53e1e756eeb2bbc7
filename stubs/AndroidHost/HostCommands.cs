// The console host: the commands of a HostSession. Real work: each command becomes the touch, key
// or system event it stands for (a tap on a button or gesture, typing into an entry, a row tap, the
// back key, an answer to an alert, an app link, a push notification or token, the network, a picked file).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Plugin.FirebasePushNotification;
using Prism.Services.Dialogs;
using Rg.Plugins.Popup.Pages;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace AndroidHost
{
    public sealed partial class HostSession
    {
        /// <summary>
        /// Finds element N of the last screen (still on screen now) and runs the action on the main
        /// thread with the rest of the arguments.
        /// </summary>
        private void WithElement(string arguments, int needsMore, Action<ScreenElement, string> action)
        {
            // At most two parts, so the text after the number keeps its inner spaces: "3 some
            // text" gives "3" and "some text".
            string[] parts = arguments.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0 || !int.TryParse(parts[0], out int number))
            {
                AddMessage("which element? give its number");
                return;
            }
            string more = parts.Length > 1 ? parts[1] : string.Empty;
            // A command that needs text after the number stops here, before any work is posted to
            // the main thread.
            if (needsMore > 0 && more.Length == 0)
            {
                AddMessage("what to enter? e.g. type 3 some text / pick 4 2");
                return;
            }
            // The lookup and the action run on the main thread because they read and change Forms
            // elements.
            OnMain(() =>
            {
                // The number refers to the screen last shown to the user; the screen is then read
                // again because the app may have changed since.
                ScreenElement element = lastScreen?.Find(number);
                if (element == null)
                {
                    AddMessage("there is no element " + number + " on the screen");
                    return;
                }
                Screen now = ReadScreen();
                // The match is by target, not by number, so an element whose number shifted is
                // still found. The action gets the element as it is now, and an element that left
                // the screen only gives a message.
                ScreenElement current = now.Elements.FirstOrDefault(e => e.Number > 0 && SameTarget(e.Target, element.Target));
                if (current == null)
                {
                    AddMessage("element " + number + " (" + element.Kind + ") is no longer on the screen");
                    return;
                }
                action(current, more);
            });
        }

        /// <summary>
        /// List rows and overlay backgrounds are compared by their fields rather than by reference,
        /// so two distinct wrapper objects for the same row of the same owner, or for the same
        /// overlay, count as one target.
        /// </summary>
        private static bool SameTarget(object a, object b)
        {
            if (a is ListItem x && b is ListItem y)
            {
                return x.Owner == y.Owner && Equals(x.Item, y.Item) && x.Index == y.Index;
            }
            if (a is OverlayBackground p && b is OverlayBackground q)
            {
                return p.Overlay == q.Overlay;
            }
            if (a is WebLink link)
            {
                // When b is not a WebLink, the cast gives null and SameAs decides that case.
                return link.SameAs(b as WebLink);
            }
            return ReferenceEquals(a, b);
        }

        private void Tap(ScreenElement element)
        {
            // The first matching case wins, so the specific controls are handled before the
            // general tappable-View case near the end.
            switch (element.Target)
            {
                // A page whose parent is a TabbedPage stands for its tab, and tapping it switches
                // the current tab.
                case Page tab when tab.Parent is TabbedPage tabbedPage:
                    tabbedPage.CurrentPage = tab;
                    break;
                case ToolbarItem toolbarItem:
                    if (!toolbarItem.IsEnabled)
                    {
                        AddMessage("toolbar item " + element.Number + " is disabled");
                        return;
                    }
                    ((IMenuItemController)toolbarItem).Activate();
                    break;
                case OverlayBackground background:
                    // A background that does not belong to a Rg popup is treated as a Prism
                    // dialog's background.
                    if (background.Overlay is PopupPage popup)
                    {
                        popup.SendBackgroundClickAsync();
                    }
                    else
                    {
                        DialogService.TapDialogBackground();
                    }
                    break;
                case WebLink link:
                    link.Follow();
                    break;
                case ListItem item:
                    // A row whose view has something to tap gets the tap on that view; any other
                    // row is selected as a list would select it.
                    if (item.View != null && ScreenReader.IsTappable(item.View))
                    {
                        TapView(item.View, element.Number);
                    }
                    else
                    {
                        SelectItem(item);
                    }
                    break;
                case Button button:
                    PressButton(button, button.IsEnabled, element.Number);
                    break;
                case ImageButton imageButton:
                    PressButton(imageButton, imageButton.IsEnabled, element.Number);
                    break;
                // A switch or a check box flips on each tap; a radio button is only ever set to
                // checked, so tapping a checked one changes nothing.
                case Switch toggle:
                    if (Enabled(toggle, element))
                    {
                        toggle.IsToggled = !toggle.IsToggled;
                    }
                    break;
                case CheckBox checkBox:
                    if (Enabled(checkBox, element))
                    {
                        checkBox.IsChecked = !checkBox.IsChecked;
                    }
                    break;
                case RadioButton radio:
                    if (Enabled(radio, element))
                    {
                        radio.IsChecked = true;
                    }
                    break;
                case SearchBar searchBar:
                    ((ISearchBarController)searchBar).OnSearchButtonPressed();
                    break;
                // Focus is set and then cleared, raising Focused and Unfocused without changing
                // the text.
                case InputView input:
                    if (Enabled(input, element))
                    {
                        SetFocused(input, true);
                        SetFocused(input, false);
                    }
                    break;
                // Sets IsRefreshing as a renderer does when the user pulls to refresh.
                case RefreshView refreshView:
                    ((IElementController)refreshView).SetValueFromRenderer(RefreshView.IsRefreshingProperty, true);
                    break;
                // These controls need a value, so a plain tap only tells the user which command
                // sets them.
                case Picker _:
                    AddMessage("choose with: pick " + element.Number + " <option>");
                    break;
                case DatePicker _:
                case TimePicker _:
                case Slider _:
                case Stepper _:
                    AddMessage("set it with: type " + element.Number + " <value>");
                    break;
                case View view when ScreenReader.IsTappable(view):
                    TapView(view, element.Number);
                    break;
                default:
                    AddMessage("element " + element.Number + " (" + element.Kind + ") does nothing when tapped");
                    break;
            }
        }

        /// <summary>
        /// Pressed, Released and Clicked are sent in the order a real touch produces them.
        /// </summary>
        private void PressButton(VisualElement button, bool enabled, int number)
        {
            if (!enabled)
            {
                AddMessage("button " + number + " is disabled");
                return;
            }
            var controller = (IButtonController)button;
            controller.SendPressed();
            controller.SendReleased();
            controller.SendClicked();
        }

        /// <summary>A tap on a view: its tap gestures (single-tap ones first), its TouchEffect command, or its own Command.</summary>
        private void TapView(View view, int number)
        {
            if (!view.IsEnabled)
            {
                AddMessage("element " + number + " is disabled");
                return;
            }
            // The view's own tap recognizers come first, then those of its formatted spans, so a
            // tap on a label also reaches span gestures.
            var taps = view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList();
            if (view is Label label && label.FormattedText != null)
            {
                taps.AddRange(label.FormattedText.Spans.SelectMany(s => s.GestureRecognizers.OfType<TapGestureRecognizer>()));
            }
            // When any single-tap recognizer exists, only those fire; double-tap ones fire only
            // when nothing else is there. With one 1-tap and one 2-tap recognizer, only the 1-tap
            // one fires.
            var singleTaps = taps.Where(t => t.NumberOfTapsRequired <= 1).ToList();
            foreach (var tap in singleTaps.Count > 0 ? singleTaps : taps)
            {
                tap.SendTapped(view);
            }
            // Any tap recognizer counts as a reaction, whether or not its handlers did anything.
            bool done = taps.Count > 0;
            if (TouchEffect.GetCommand(view) != null)
            {
                // The TouchEffect command runs in addition to the gestures, and counts as a
                // reaction when TryExecute reports true.
                done |= TouchEffect.TryExecute(view);
            }
            // The control's own command is the fallback, used only when neither gestures nor
            // TouchEffect reacted. CommandParameter is read by reflection and is null when the
            // view has no such property.
            if (!done && ScreenReader.CustomCommand(view) is System.Windows.Input.ICommand command)
            {
                object parameter = view.GetType().GetProperty("CommandParameter", BindingFlags.Public | BindingFlags.Instance)?.GetValue(view);
                if (command.CanExecute(parameter))
                {
                    command.Execute(parameter);
                    done = true;
                }
            }
            if (!done)
            {
                AddMessage("element " + number + " did not react (its command cannot run now)");
            }
        }

        private void TypeInto(ScreenElement element, string value)
        {
            switch (element.Target)
            {
                case InputView input:
                    if (!Enabled(input, element))
                    {
                        return;
                    }
                    if (input.IsReadOnly)
                    {
                        AddMessage("element " + element.Number + " is read-only");
                        return;
                    }
                    // Two quotes type nothing: the field is emptied, as a user clears it.
                    if (value == "\"\"")
                    {
                        value = string.Empty;
                    }
                    // A negative MaxLength means no cut. With MaxLength 5, "abcdefgh" becomes
                    // "abcde".
                    if (input.MaxLength >= 0 && value.Length > input.MaxLength)
                    {
                        value = value.Substring(0, input.MaxLength);
                    }
                    // Focus wraps the change as a user focuses, types and leaves. Text goes
                    // through SetValueFromRenderer, as a renderer would set it.
                    SetFocused(input, true);
                    ((IElementController)input).SetValueFromRenderer(InputView.TextProperty, value);
                    SetFocused(input, false);
                    break;
                case DatePicker datePicker:
                    // Year-first dates use dashes or slashes; day-first dates use slashes only.
                    // Any other form only gives a message.
                    if (DateTime.TryParseExact(value, new[] { "yyyy-MM-dd", "yyyy/MM/dd", "dd/MM/yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date))
                    {
                        ((IElementController)datePicker).SetValueFromRenderer(DatePicker.DateProperty, date);
                    }
                    else
                    {
                        AddMessage("not a date (yyyy-MM-dd): " + value);
                    }
                    break;
                case TimePicker timePicker:
                    // One or two hour digits are accepted, so "9:05" gives 9 hours 5 minutes.
                    if (TimeSpan.TryParseExact(value, new[] { @"h\:mm", @"hh\:mm" }, CultureInfo.InvariantCulture, out TimeSpan time))
                    {
                        ((IElementController)timePicker).SetValueFromRenderer(TimePicker.TimeProperty, time);
                    }
                    else
                    {
                        AddMessage("not a time (HH:mm): " + value);
                    }
                    break;
                // A value that does not parse as a number skips these cases and reaches the
                // default, so it reports that the element takes no typing.
                case Slider slider when double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double sliderValue):
                    slider.Value = sliderValue;
                    break;
                case Stepper stepper when double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double stepperValue):
                    stepper.Value = stepperValue;
                    break;
                case Picker _:
                    // Typing into a picker works like the pick command.
                    Pick(element, value);
                    break;
                default:
                    AddMessage("element " + element.Number + " (" + element.Kind + ") takes no typing");
                    break;
            }
        }

        private void Pick(ScreenElement element, string option)
        {
            if (!(element.Target is Picker picker))
            {
                AddMessage("element " + element.Number + " (" + element.Kind + ") is not a picker");
                return;
            }
            if (!Enabled(picker, element))
            {
                return;
            }
            var items = picker.Items;
            int index = -1;
            // A position is tried first: "2" selects the second option (index 1).
            // NumberStyles.None rejects signs and spaces. A number outside 1..Count falls through
            // to the text match.
            if (int.TryParse(option, NumberStyles.None, CultureInfo.InvariantCulture, out int number) && number >= 1 && number <= items.Count)
            {
                index = number - 1;
            }
            else
            {
                // The text match ignores case and outer spaces; when nothing matches, index
                // becomes -1.
                index = items.IndexOf(items.FirstOrDefault(i => string.Equals(i?.Trim(), option.Trim(), StringComparison.OrdinalIgnoreCase)));
            }
            if (index < 0)
            {
                AddMessage("picker " + element.Number + " has no option " + option + " (options are numbered from 1)");
                return;
            }
            ((IElementController)picker).SetValueFromRenderer(Picker.SelectedIndexProperty, index);
        }

        private void Select(ScreenElement element)
        {
            if (element.Target is ListItem item)
            {
                SelectItem(item);
            }
            else
            {
                AddMessage("element " + element.Number + " (" + element.Kind + ") is not a list item");
            }
        }

        /// <summary>What a tap on a row does: ListView taps the row (selection, ItemTapped); CollectionView
        /// selects as its SelectionMode says (SelectionChangedCommand follows); CarouselView moves to it.</summary>
        private void SelectItem(ListItem item)
        {
            switch (item.Owner)
            {
                case ListView listView:
                    // A grouped list addresses the row by its group and its place in that group;
                    // an ungrouped list uses the flat index.
                    if (item.GroupIndex >= 0)
                    {
                        listView.NotifyRowTapped(item.GroupIndex, item.IndexInGroup, item.Cell);
                    }
                    else
                    {
                        listView.NotifyRowTapped(item.Index, item.Cell);
                    }
                    break;
                case CarouselView carouselView:
                    // A carousel moves to the row instead of selecting it.
                    carouselView.Position = item.Index;
                    break;
                case SelectableItemsView selectable:
                    switch (selectable.SelectionMode)
                    {
                        case SelectionMode.Single:
                            selectable.SelectedItem = item.Item;
                            break;
                        case SelectionMode.Multiple:
                            // In Multiple mode each tap toggles the row: the first tap adds it,
                            // the second removes it.
                            if (selectable.SelectedItems.Contains(item.Item))
                            {
                                selectable.SelectedItems.Remove(item.Item);
                            }
                            else
                            {
                                selectable.SelectedItems.Add(item.Item);
                            }
                            break;
                        default:
                            AddMessage("this list does not select items (SelectionMode None)");
                            break;
                    }
                    break;
                default:
                    AddMessage("this list does not select items");
                    break;
            }
        }

        /// <summary>The back key: an open alert takes it (closed with its cancel); otherwise MainActivity.OnBackPressed.</summary>
        private void Back()
        {
            // The newest alert is the one on top, so it is dismissed first.
            PlatformAlert alert = PlatformAlerts.Open.LastOrDefault();
            if (alert != null)
            {
                alert.Dismiss();
                return;
            }
            // With no alert open, the key goes to the activity, which tries an overlay, then the
            // top modal or main page, and finishes when nothing takes it.
            activity.OnBackPressed();
        }

        private void Answer(string button)
        {
            // Only the top alert is answered. The button is matched by its text or by its 1-based
            // number among Buttons.
            PlatformAlert alert = PlatformAlerts.Open.LastOrDefault();
            if (alert == null)
            {
                AddMessage("no alert is open");
            }
            else if (!alert.Answer(button))
            {
                AddMessage("the alert has no button " + button + " (buttons: " + string.Join(", ", alert.Buttons) + ")");
            }
        }

        private void Network(string state)
        {
            // Matching ignores case; any word other than on or off only prints the usage.
            switch (state.ToLowerInvariant())
            {
                case "on":
                    Connectivity.SetNetworkAccess(NetworkAccess.Internet);
                    AddMessage("(network on)");
                    break;
                case "off":
                    Connectivity.SetNetworkAccess(NetworkAccess.None);
                    AddMessage("(network off)");
                    break;
                default:
                    AddMessage("network on or network off");
                    break;
            }
        }

        /// <summary>An app link while the app runs: Android gives MainActivity the view intent (OnNewIntent), and the Forms platform passes the link to the application.</summary>
        private void Link(string url)
        {
            // Only absolute URIs are accepted; a relative one stops here without an intent.
            if (!Uri.TryCreate(url, UriKind.Absolute, out _))
            {
                AddMessage("not a link: " + url);
                return;
            }
            // The intent is delivered on the main thread, as Android delivers OnNewIntent.
            OnMain(() => activity.PerformNewIntent(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url))));
        }

        /// <summary>A notification arrives (on a background thread, as Firebase delivers it).</summary>
        private void Push(string arguments)
        {
            var data = new Dictionary<string, object>();
            // Quoted values may hold spaces, and their quotes are dropped: push body="Hello there"
            // key1=Notification gives body → Hello there and key1 → Notification. A repeated key
            // keeps its last value.
            foreach (string pair in SplitArguments(arguments))
            {
                int equals = pair.IndexOf('=');
                // A pair with no '=' or with an empty key stops the command, and no notification
                // is raised at all.
                if (equals <= 0)
                {
                    AddMessage("push takes key=value pairs, e.g. push body=\"Hello\" key1=Notification");
                    return;
                }
                data[pair.Substring(0, equals)] = pair.Substring(equals + 1);
            }
            // Task.Run puts delivery on a pool thread, and GetResult blocks until the handlers
            // return, so the next command sees their effects. An exception thrown by a handler is
            // rethrown here.
            Task.Run(() => FirebasePushNotificationManager.Instance.RaiseNotificationReceived(data)).GetAwaiter().GetResult();
        }

        /// <summary>The push service refreshes the device's token (on a background thread, as Firebase does).</summary>
        private void Token(string value)
        {
            if (value.Length == 0)
            {
                AddMessage("token takes the new token, e.g. token abc123");
                return;
            }
            // Same pattern as Push: the refresh runs on a pool thread and the command waits for
            // it.
            Task.Run(() => FirebasePushNotificationManager.Instance.RaiseTokenRefresh(value)).GetAwaiter().GetResult();
            AddMessage("(the device's push token is now " + value + ")");
        }

        private void PickedFile(string path)
        {
            // Outer quotes are trimmed and a relative path is resolved against the current
            // directory before the existence check.
            string full = Path.GetFullPath(path.Trim('"'));
            if (!File.Exists(full))
            {
                AddMessage("no such file: " + full);
                return;
            }
            FilePicker.SetNextFile(full);
            AddMessage("(the next file pick returns " + full + ")");
        }

        private void Wait(string seconds)
        {
            double value = 1;
            // With no argument the wait is one second; a negative number is clamped to zero. The
            // calling thread sleeps.
            if (seconds.Length > 0 && !double.TryParse(seconds, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                AddMessage("wait takes a number of seconds");
                return;
            }
            Thread.Sleep(TimeSpan.FromSeconds(Math.Max(0, value)));
        }

        // ---- helpers ----

        private bool Enabled(VisualElement element, ScreenElement line)
        {
            // The disabled message is printed here, so callers only need to return when the result
            // is false.
            if (!element.IsEnabled)
            {
                AddMessage("element " + line.Number + " is disabled");
            }
            return element.IsEnabled;
        }

        /// <summary>Focus as the renderer reports it (Focused/Unfocused events, IsFocused).</summary>
        private static void SetFocused(VisualElement element, bool focused)
        {
            ((IElementController)element).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, focused);
        }

        /// <summary>
        /// Quotes toggle quoting and are never kept; whitespace outside quotes splits the tokens.
        /// For example, a="b c" d gives "a=b c" and "d". An empty pair of quotes adds nothing, and
        /// an unclosed quote keeps the rest of the line in one token.
        /// </summary>
        private static IEnumerable<string> SplitArguments(string arguments)
        {
            var current = new StringBuilder();
            bool quoted = false;
            foreach (char c in arguments)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (current.Length > 0)
                    {
                        yield return current.ToString();
                        current.Clear();
                    }
                }
                else
                {
                    current.Append(c);
                }
            }
            // The last token has no whitespace after it, so it is yielded here.
            if (current.Length > 0)
            {
                yield return current.ToString();
            }
        }
    }
}
