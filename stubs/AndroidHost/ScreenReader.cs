// The console host: the Forms renderer's part that shows the screen, as text. Real work: walks the
// visible pages, popups and dialogs in tree order and numbers their elements; list items are made
// from their templates (kept from screen to screen) with the item as BindingContext.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Prism.Services.Dialogs.Xaml;
using Rg.Plugins.Popup.Pages;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace AndroidHost
{
    /// <summary>A screen as text, with its numbered elements.</summary>
    public sealed class Screen
    {
        internal Screen(string text, IReadOnlyList<ScreenElement> elements)
        {
            Text = text;
            Elements = elements;
        }

        public string Text { get; }

        public IReadOnlyList<ScreenElement> Elements { get; }

        /// <summary>The element with this number, or null.</summary>
        public ScreenElement Find(int number)
        {
            return number > 0 ? Elements.FirstOrDefault(e => e.Number == number) : null;
        }

        public override string ToString()
        {
            return Text;
        }
    }

    internal sealed class ScreenReader
    {
        private readonly ConditionalWeakTable<View, Dictionary<string, RealizedItem>> realized =
            new ConditionalWeakTable<View, Dictionary<string, RealizedItem>>();

        private readonly List<ScreenElement> elements = new List<ScreenElement>();
        private readonly StringBuilder text = new StringBuilder();
        private int nextNumber;
        private bool covered;

        /// <summary>
        /// Reads the screen: the page chain on screen, then the overlays (popups and dialogs, oldest
        /// first), then the open alerts. Only the top layer gets numbers.
        /// </summary>
        public Screen Read(Application application, IReadOnlyList<object> overlays, IReadOnlyList<PlatformAlert> alerts, IEnumerable<string> status)
        {
            elements.Clear();
            text.Clear();
            nextNumber = 0;

            var pages = FormsPlatform.PagesOnScreen(application);
            covered = overlays.Count > 0 || alerts.Count > 0;
            if (pages.Count == 0)
            {
                text.AppendLine("== (no page)");
            }
            else
            {
                ReadPages(application, pages);
            }

            for (int i = 0; i < overlays.Count; i++)
            {
                covered = i < overlays.Count - 1 || alerts.Count > 0;
                ReadOverlay(overlays[i]);
            }

            foreach (var line in status)
            {
                text.AppendLine(line);
            }

            for (int i = 0; i < alerts.Count; i++)
            {
                ReadAlert(alerts[i], i == alerts.Count - 1);
            }
            return new Screen(text.ToString().TrimEnd('\n', '\r'), elements.ToList());
        }

        private void ReadPages(Application application, List<Page> pages)
        {
            Page inner = pages.Last();
            text.Append("== ").Append(inner.GetType().Name);
            if (!string.IsNullOrEmpty(inner.Title))
            {
                text.Append(": ").Append(OneLine(inner.Title));
            }
            var where = new List<string>();
            Page main = application.MainPage;
            int modals = main?.Navigation.ModalStack.Count ?? 0;
            if (modals > 0)
            {
                where.Add("modal " + modals);
            }
            foreach (var page in pages)
            {
                if (page is NavigationPage navigationPage)
                {
                    where.Add("navigation " + navigationPage.Navigation.NavigationStack.Count);
                }
                else if (page is TabbedPage tabbedPage)
                {
                    where.Add("tab " + (tabbedPage.Children.IndexOf(tabbedPage.CurrentPage) + 1) + "/" + tabbedPage.Children.Count + " of " + tabbedPage.GetType().Name);
                }
            }
            if (inner.IsBusy)
            {
                where.Add("busy");
            }
            // The app's theme: the resource dictionary merged into the application's resources whose type is named *Theme.
            var theme = application.Resources?.MergedDictionaries.LastOrDefault(d => d.GetType().Name.EndsWith("Theme", StringComparison.Ordinal));
            if (theme != null)
            {
                where.Add("theme " + theme.GetType().Name);
            }
            if (where.Count > 0)
            {
                text.Append("  (").Append(string.Join(", ", where)).Append(')');
            }
            text.AppendLine();

            foreach (var page in pages)
            {
                if (page is TabbedPage tabbedPage)
                {
                    foreach (var tab in tabbedPage.Children)
                    {
                        Add("tab", OneLine(tab.Title) + (tab == tabbedPage.CurrentPage ? " (current)" : string.Empty), tab, 0);
                    }
                }
            }

            View titleView = NavigationPage.GetTitleView(inner);
            if (titleView != null)
            {
                Walk(titleView, 0, true);
            }
            foreach (var page in pages)
            {
                foreach (var item in page.ToolbarItems)
                {
                    Add("toolbar", OneLine(item.Text) + Disabled(item.IsEnabled), item, 0);
                }
            }
            if (inner is ContentPage contentPage && contentPage.Content != null)
            {
                Walk(contentPage.Content, 0, true);
            }
            else if (!(inner is ContentPage))
            {
                foreach (var child in LogicalChildren(inner))
                {
                    Walk(child, 0, true);
                }
            }
        }

        private void ReadOverlay(object overlay)
        {
            if (overlay is PopupPage popup)
            {
                text.Append("-- popup ").Append(popup.GetType().Name);
                if (!string.IsNullOrEmpty(popup.Title))
                {
                    text.Append(": ").Append(OneLine(popup.Title));
                }
                text.AppendLine(" --");
                if (popup.Content != null)
                {
                    Walk(popup.Content, 0, true);
                }
                Add("background", popup.CloseWhenBackgroundIsClicked ? "tap closes the popup" : "tap does not close the popup", new OverlayBackground(popup), 0);
            }
            else if (overlay is View dialog)
            {
                text.Append("-- dialog ").Append(dialog.GetType().Name).AppendLine(" --");
                Walk(dialog, 0, true);
                bool closes = DialogLayout.GetCloseOnBackgroundTapped(dialog) == true;
                Add("background", closes ? "tap closes the dialog" : "tap does not close the dialog", new OverlayBackground(dialog), 0);
            }
        }

        private void ReadAlert(PlatformAlert alert, bool top)
        {
            string kind = alert.Kind == PlatformAlertKind.Alert ? "alert" : "action sheet";
            text.Append("-- ").Append(kind);
            if (!string.IsNullOrEmpty(alert.Title))
            {
                text.Append(": ").Append(OneLine(alert.Title));
            }
            text.AppendLine(" --");
            if (!string.IsNullOrEmpty(alert.Message))
            {
                text.AppendLine(OneLine(alert.Message));
            }
            text.Append("buttons: ").Append(string.Join("  ", alert.Buttons.Select(b => "[" + b + "]")));
            if (top)
            {
                text.Append("   (answer <button>; back = ").Append(alert.Kind == PlatformAlertKind.Alert ? alert.CancelButton ?? "close" : "close").Append(')');
            }
            text.AppendLine();
        }

        // ---- the tree walk ----

        /// <summary>
        /// Shows the element and what it holds. With <paramref name="labels"/> false (inside a list
        /// item, whose texts are on the item's line) only usable elements get lines.
        /// </summary>
        private void Walk(Element element, int depth, bool labels)
        {
            if (!IsShown(element))
            {
                return;
            }

            if (element is View view && IsTappable(view))
            {
                // As on the phone, the toolkit's TouchEffect makes a view's children ignore touches:
                // the view and what it shows are one element.
                if (!HasUsableInside(view) || TouchEffect.GetCommand(view) != null)
                {
                    Add("tap", TextsOrType(view), view, depth);
                    return;
                }
                Add("tap", "(" + view.GetType().Name + ")", view, depth);
                WalkChildren(view, depth + 1, labels);
                return;
            }

            switch (element)
            {
                case Label label:
                    if (labels)
                    {
                        string labelText = LabelText(label);
                        if (!string.IsNullOrWhiteSpace(labelText))
                        {
                            Add("label", labelText, label, depth);
                        }
                    }
                    return;
                case Button button:
                    Add("button", ButtonText(button.Text, button.ImageSource) + Disabled(button.IsEnabled), button, depth);
                    return;
                case ImageButton imageButton:
                    Add("button", "(" + ImageName(imageButton.Source) + ")" + Disabled(imageButton.IsEnabled), imageButton, depth);
                    return;
                case SearchBar searchBar:
                    Add("search", InputText(searchBar.Text, searchBar.Placeholder, false, searchBar.IsReadOnly, searchBar.IsEnabled), searchBar, depth);
                    return;
                case Entry entry:
                    Add("entry", InputText(entry.Text, entry.Placeholder, entry.IsPassword, entry.IsReadOnly, entry.IsEnabled), entry, depth);
                    return;
                case Editor editor:
                    Add("editor", InputText(editor.Text, editor.Placeholder, false, editor.IsReadOnly, editor.IsEnabled), editor, depth);
                    return;
                case Picker picker:
                    // Every option is listed on the picker's line here, whereas on Android a
                    // Picker shows only the selected item (or its Title) and lists the options in
                    // a dialog when tapped.
                    Add("picker", PickerText(picker), picker, depth);
                    return;
                case DatePicker datePicker:
                    // The date always shows as yyyy-MM-dd here, and the picker's Format property
                    // is ignored, unlike Xamarin.Forms on Android, which formats the date with
                    // Format ("d" by default).
                    Add("date", datePicker.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + Disabled(datePicker.IsEnabled), datePicker, depth);
                    return;
                case TimePicker timePicker:
                    // The time always shows as hh:mm of the TimeSpan here, and TimePicker.Format
                    // is ignored, unlike Xamarin.Forms on Android, which formats the time with
                    // Format ("t" by default).
                    Add("time", timePicker.Time.ToString(@"hh\:mm", CultureInfo.InvariantCulture) + Disabled(timePicker.IsEnabled), timePicker, depth);
                    return;
                case Switch toggle:
                    Add("switch", (toggle.IsToggled ? "on" : "off") + Disabled(toggle.IsEnabled), toggle, depth);
                    return;
                case CheckBox checkBox:
                    Add("checkbox", (checkBox.IsChecked ? "on" : "off") + Disabled(checkBox.IsEnabled), checkBox, depth);
                    return;
                case RadioButton radio:
                    Add("radio", OneLine(radio.Content?.ToString()) + " " + (radio.IsChecked ? "on" : "off") + Disabled(radio.IsEnabled), radio, depth);
                    return;
                case Slider slider:
                    Add("slider", slider.Value.ToString(CultureInfo.InvariantCulture) + " (" + slider.Minimum.ToString(CultureInfo.InvariantCulture) + ".." + slider.Maximum.ToString(CultureInfo.InvariantCulture) + ")", slider, depth);
                    return;
                case Stepper stepper:
                    Add("stepper", stepper.Value.ToString(CultureInfo.InvariantCulture), stepper, depth);
                    return;
                case ActivityIndicator indicator:
                    if (indicator.IsRunning)
                    {
                        Add("busy", "loading", indicator, depth);
                    }
                    return;
                case WebView webView:
                    Add("web", WebText(webView.Source), webView, depth);
                    foreach (var link in WebLink.Of(webView))
                    {
                        Add("link", link.Text + " (" + link.Url + ")", link, depth + 1);
                    }
                    return;
                case Microcharts.Forms.ChartView chartView:
                    Add("chart", ChartText(chartView.Chart), chartView, depth);
                    return;
                case ListView listView:
                    ReadListView(listView, depth);
                    return;
                case ItemsView itemsView:
                    ReadItemsView(itemsView, depth);
                    return;
                case RefreshView refreshView:
                    if (refreshView.Command != null)
                    {
                        Add("refresh", refreshView.IsRefreshing ? "refreshing" : "pull to refresh", refreshView, depth);
                    }
                    WalkChildren(refreshView, depth, labels);
                    return;
                // Images and BoxViews get no line at all here, although on the phone they are
                // drawn.
                case Image _:
                case BoxView _:
                    return;
                default:
                    WalkChildren(element, depth, labels);
                    return;
            }
        }

        private void WalkChildren(Element element, int depth, bool labels)
        {
            foreach (var child in LogicalChildren(element))
            {
                Walk(child, depth, labels);
            }
        }

        // ---- lists ----

        private void ReadListView(ListView listView, int depth)
        {
            var templated = ((ITemplatedItemsView<Cell>)listView).TemplatedItems;
            int count = listView.IsGroupingEnabled ? Enumerable.Range(0, templated.Count).Sum(g => templated.GetGroup(g).Count) : templated.Count;
            Add("list", "ListView, " + Count(count), listView, depth);
            ReadHeader(listView, listView.Header, listView.HeaderTemplate, "header", depth + 1);
            int index = 0;
            if (!listView.IsGroupingEnabled)
            {
                for (int i = 0; i < templated.Count; i++)
                {
                    ReadCell(listView, templated[i], index++, -1, i, depth + 1);
                }
            }
            else
            {
                for (int g = 0; g < templated.Count; g++)
                {
                    var group = templated.GetGroup(g);
                    string header = group.HeaderContent != null ? CellText(group.HeaderContent) : OneLine(group.BindingContext?.ToString());
                    AddLine("group", header, depth + 1);
                    for (int i = 0; i < group.Count; i++)
                    {
                        ReadCell(listView, group[i], index++, g, i, depth + 2);
                    }
                }
            }
            if (index == 0)
            {
                AddLine("empty", "no items", depth + 1);
            }
            ReadHeader(listView, listView.Footer, listView.FooterTemplate, "footer", depth + 1);
        }

        private void ReadCell(ListView listView, Cell cell, int index, int groupIndex, int indexInGroup, int depth)
        {
            View view = (cell as ViewCell)?.View;
            if (view != null && !view.IsVisible)
            {
                return;
            }
            var item = new ListItem(listView, cell.BindingContext, index, groupIndex, indexInGroup, view, cell);
            string selected = listView.SelectedItem != null && Equals(listView.SelectedItem, cell.BindingContext) ? " (selected)" : string.Empty;
            Add("item", CellText(cell) + selected, item, depth);
            if (view != null && IsTappable(view))
            {
                WalkChildren(view, depth + 1, false);
            }
            else if (view != null)
            {
                Walk(view, depth + 1, false);
            }
        }

        private void ReadItemsView(ItemsView itemsView, int depth)
        {
            var source = itemsView.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            bool grouped = (itemsView as GroupableItemsView)?.IsGrouped == true;
            int count = grouped ? source.Sum(g => g is IEnumerable items && !(g is string) ? items.Cast<object>().Count() : 1) : source.Count;
            Add("list", itemsView.GetType().Name + ", " + Count(count), itemsView, depth);
            if (itemsView is StructuredItemsView structured)
            {
                ReadHeader(itemsView, structured.Header, structured.HeaderTemplate, "header", depth + 1);
            }

            int index = 0;
            for (int g = 0; g < source.Count; g++)
            {
                if (grouped && source[g] is IEnumerable group && !(source[g] is string))
                {
                    var groupable = (GroupableItemsView)itemsView;
                    if (groupable.GroupHeaderTemplate != null)
                    {
                        View headerView = Realize(itemsView, "group-header-" + g, source[g], groupable.GroupHeaderTemplate);
                        AddLine("group", Texts(headerView), depth + 1);
                    }
                    else
                    {
                        AddLine("group", OneLine(source[g]?.ToString()), depth + 1);
                    }
                    int i = 0;
                    foreach (var item in group)
                    {
                        ReadItem(itemsView, item, index++, g, i++, depth + 2);
                    }
                }
                else
                {
                    ReadItem(itemsView, source[g], index++, -1, g, depth + 1);
                }
            }
            Forget(itemsView, index);

            if (index == 0)
            {
                ReadEmptyView(itemsView, depth + 1);
            }
            if (itemsView is StructuredItemsView footerView)
            {
                ReadHeader(itemsView, footerView.Footer, footerView.FooterTemplate, "footer", depth + 1);
            }
        }

        private void ReadItem(ItemsView itemsView, object item, int index, int groupIndex, int indexInGroup, int depth)
        {
            View view = Realize(itemsView, "item-" + index, item, itemsView.ItemTemplate);
            if (!view.IsVisible)
            {
                return;
            }
            var listItem = new ListItem(itemsView, item, index, groupIndex, indexInGroup, view, null);
            string mark = string.Empty;
            if (itemsView is SelectableItemsView selectable && IsSelected(selectable, item))
            {
                mark = " (selected)";
            }
            else if (itemsView is CarouselView carousel && carousel.Position == index)
            {
                mark = " (current)";
            }
            Add("item", Texts(view) + mark, listItem, depth);
            if (IsTappable(view))
            {
                WalkChildren(view, depth + 1, false);
            }
            else
            {
                Walk(view, depth + 1, false);
            }
        }

        private void ReadEmptyView(ItemsView itemsView, int depth)
        {
            object empty = itemsView.EmptyView;
            if (itemsView.EmptyViewTemplate != null)
            {
                Walk(Realize(itemsView, "empty", empty, itemsView.EmptyViewTemplate), depth, true);
            }
            else if (empty is View emptyView)
            {
                if (emptyView.Parent == null)
                {
                    emptyView.Parent = itemsView;
                }
                Walk(emptyView, depth, true);
            }
            else if (empty != null)
            {
                AddLine("empty", OneLine(empty.ToString()), depth);
            }
            else
            {
                AddLine("empty", "no items", depth);
            }
        }

        private void ReadHeader(View owner, object header, DataTemplate template, string key, int depth)
        {
            if (template != null && header != null)
            {
                Walk(Realize(owner, key, header, template), depth, true);
            }
            else if (header is View view)
            {
                Walk(view, depth, true);
            }
            else if (header != null)
            {
                AddLine(key, OneLine(header.ToString()), depth);
            }
        }

        private static bool IsSelected(SelectableItemsView view, object item)
        {
            switch (view.SelectionMode)
            {
                case SelectionMode.Single:
                    return view.SelectedItem != null && Equals(view.SelectedItem, item);
                case SelectionMode.Multiple:
                    return view.SelectedItems?.Contains(item) == true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The view of a list item, header or empty view, made from its template (a selector picks
        /// one per item) with the data as BindingContext; kept while the same data sits at the same place.
        /// </summary>
        private View Realize(View owner, string key, object data, DataTemplate template)
        {
            var views = realized.GetOrCreateValue(owner);
            DataTemplate chosen = template is DataTemplateSelector selector ? selector.SelectTemplate(data, owner) : template;
            if (views.TryGetValue(key, out var existing) && Equals(existing.Data, data) && existing.Template == chosen)
            {
                return existing.View;
            }
            if (existing != null)
            {
                existing.View.Parent = null;
            }

            View view;
            if (chosen == null)
            {
                view = new Label { Text = data?.ToString() };
            }
            else
            {
                object content = chosen.CreateContent();
                view = content as View ?? (content as ViewCell)?.View ?? new Label { Text = data?.ToString() };
            }
            view.BindingContext = data;
            view.Parent = owner;
            views[key] = new RealizedItem { Data = data, Template = chosen, View = view };
            return view;
        }

        /// <summary>Drops the kept item views at or past <paramref name="count"/> (the list got shorter).</summary>
        private void Forget(View owner, int count)
        {
            if (!realized.TryGetValue(owner, out var views))
            {
                return;
            }
            foreach (var key in views.Keys.Where(k => k.StartsWith("item-", StringComparison.Ordinal) && int.Parse(k.Substring(5)) >= count).ToList())
            {
                views[key].View.Parent = null;
                views.Remove(key);
            }
        }

        private class RealizedItem
        {
            public object Data;
            public DataTemplate Template;
            public View View;
        }

        // ---- what is shown and what can be used ----

        private static bool IsShown(Element element)
        {
            return !(element is VisualElement visual) || visual.IsVisible;
        }

        /// <summary>A view that reacts to a tap (not a button): a tap gesture, a TouchEffect command, a
        /// tap on a span, or (for the app's own controls) a Command property.</summary>
        internal static bool IsTappable(View view)
        {
            if (view is Button || view is ImageButton || view is RefreshView)
            {
                return false;
            }
            if (view.GestureRecognizers.OfType<TapGestureRecognizer>().Any() || TouchEffect.GetCommand(view) != null)
            {
                return true;
            }
            if (view is Label label && label.FormattedText != null
                && label.FormattedText.Spans.Any(s => s.GestureRecognizers.OfType<TapGestureRecognizer>().Any()))
            {
                return true;
            }
            return CustomCommand(view) != null && !HasUsableInside(view);
        }

        /// <summary>The ICommand of a "Command" property on a view type that is not Xamarin.Forms' own.</summary>
        internal static ICommand CustomCommand(View view)
        {
            Type type = view.GetType();
            if (type.Assembly == typeof(View).Assembly)
            {
                return null;
            }
            PropertyInfo property = type.GetProperty("Command", BindingFlags.Public | BindingFlags.Instance);
            if (property == null || !typeof(ICommand).IsAssignableFrom(property.PropertyType) || property.GetIndexParameters().Length > 0)
            {
                return null;
            }
            return property.GetValue(view) as ICommand;
        }

        private static bool IsUsable(Element element)
        {
            switch (element)
            {
                case Button _:
                case ImageButton _:
                case InputView _:
                case Picker _:
                case DatePicker _:
                case TimePicker _:
                case Switch _:
                case CheckBox _:
                case RadioButton _:
                case Slider _:
                case Stepper _:
                case ListView _:
                case ItemsView _:
                case WebView _:
                    return true;
                case View view:
                    return view.GestureRecognizers.OfType<TapGestureRecognizer>().Any() || TouchEffect.GetCommand(view) != null;
                default:
                    return false;
            }
        }

        private static bool HasUsableInside(Element element)
        {
            foreach (var child in LogicalChildren(element))
            {
                if (!IsShown(child))
                {
                    continue;
                }
                if (IsUsable(child) || HasUsableInside(child))
                {
                    return true;
                }
            }
            return false;
        }

        internal static IEnumerable<Element> LogicalChildren(Element element)
        {
            return ((IElementController)element).LogicalChildren.ToList();
        }

        // ---- texts ----

        /// <summary>The texts shown inside a view (labels and button texts), joined on one line.</summary>
        private static string Texts(Element element)
        {
            var texts = new List<string>();
            CollectTexts(element, texts);
            return string.Join(" | ", texts);
        }

        private static string TextsOrType(View view)
        {
            string texts = Texts(view);
            if (texts.Length > 0)
            {
                return texts;
            }
            if (view is Image image)
            {
                return "(" + ImageName(image.Source) + ")";
            }
            return "(" + view.GetType().Name + ")";
        }

        private static void CollectTexts(Element element, List<string> texts)
        {
            if (!IsShown(element))
            {
                return;
            }
            string own = null;
            switch (element)
            {
                case Label label:
                    own = LabelText(label);
                    break;
                case Button button:
                    own = button.Text;
                    break;
                case ItemsView _:
                case ListView _:
                    return;
            }
            if (!string.IsNullOrWhiteSpace(own))
            {
                texts.Add(OneLine(own));
            }
            foreach (var child in LogicalChildren(element))
            {
                CollectTexts(child, texts);
            }
        }

        private static string CellText(Cell cell)
        {
            switch (cell)
            {
                case TextCell textCell:
                    return string.Join(" | ", new[] { textCell.Text, textCell.Detail }.Where(t => !string.IsNullOrWhiteSpace(t)).Select(OneLine));
                case SwitchCell switchCell:
                    return OneLine(switchCell.Text) + " " + (switchCell.On ? "on" : "off");
                case EntryCell entryCell:
                    return OneLine(entryCell.Label) + " \"" + entryCell.Text + "\"";
                case ViewCell viewCell:
                    return viewCell.View != null ? Texts(viewCell.View) : string.Empty;
                default:
                    return cell.GetType().Name;
            }
        }

        internal static string LabelText(Label label)
        {
            string value = label.FormattedText != null
                ? string.Concat(label.FormattedText.Spans.Select(s => s.Text))
                : label.Text;
            if (label.TextType == TextType.Html && value != null)
            {
                // HTML text has its tags replaced by spaces rather than rendered, whereas
                // Xamarin.Forms on Android renders a Label whose TextType is Html as formatted
                // text.
                value = Regex.Replace(value, "<[^>]*>", " ");
            }
            return OneLine(value);
        }

        private static string ButtonText(string value, ImageSource image)
        {
            return !string.IsNullOrWhiteSpace(value) ? OneLine(value) : "(" + ImageName(image) + ")";
        }

        private static string InputText(string value, string placeholder, bool password, bool readOnly, bool enabled)
        {
            string shown = password && !string.IsNullOrEmpty(value) ? new string('•', value.Length) : value ?? string.Empty;
            var result = new StringBuilder("\"").Append(OneLine(shown)).Append('"');
            if (!string.IsNullOrEmpty(placeholder))
            {
                result.Append(" (").Append(OneLine(placeholder)).Append(')');
            }
            if (readOnly)
            {
                result.Append(" (read-only)");
            }
            return result.Append(Disabled(enabled)).ToString();
        }

        private static string PickerText(Picker picker)
        {
            var items = picker.Items;
            string selected = picker.SelectedIndex >= 0 && picker.SelectedIndex < items.Count ? items[picker.SelectedIndex] : "—";
            var result = new StringBuilder();
            if (!string.IsNullOrEmpty(picker.Title))
            {
                result.Append(OneLine(picker.Title)).Append(" = ");
            }
            result.Append(OneLine(selected)).Append(Disabled(picker.IsEnabled)).Append("; options:");
            for (int i = 0; i < items.Count; i++)
            {
                result.Append(' ').Append(i + 1).Append(") ").Append(OneLine(items[i]));
            }
            return result.ToString();
        }

        /// <summary>A chart's entries as "label value" pairs (the Microcharts stand-in draws nothing).</summary>
        private static string ChartText(Microcharts.Chart chart)
        {
            var entries = chart?.Entries.Select(e => OneLine(e.Label) + " " + (e.ValueLabel ?? e.Value.ToString(CultureInfo.InvariantCulture))).ToList();
            return entries == null || entries.Count == 0 ? "(no entries)" : string.Join(", ", entries);
        }

        private static string WebText(WebViewSource source)
        {
            switch (source)
            {
                case UrlWebViewSource url:
                    return url.Url;
                case HtmlWebViewSource html:
                    string first = (html.Html ?? string.Empty).Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.Length > 0) ?? string.Empty;
                    return first.Length > 120 ? first.Substring(0, 120) + "…" : first;
                default:
                    return "(blank)";
            }
        }

        internal static string ImageName(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource file:
                    return file.File;
                case UriImageSource uri:
                    return uri.Uri?.ToString();
                case FontImageSource font:
                    return "icon " + font.Glyph;
                case null:
                    return "image";
                default:
                    return source.GetType().Name;
            }
        }

        private static string Count(int count)
        {
            return count == 1 ? "1 item" : count + " items";
        }

        private static string Disabled(bool enabled)
        {
            return enabled ? string.Empty : " (disabled)";
        }

        internal static string OneLine(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            return Regex.Replace(value.Trim(), @"\s*[\r\n]+\s*", " / ");
        }

        // ---- lines ----

        private void Add(string kind, string value, object target, int depth)
        {
            int number = covered ? 0 : ++nextNumber;
            var element = new ScreenElement(number, kind, value, target, depth);
            elements.Add(element);
            text.AppendLine(element.ToString());
        }

        /// <summary>A line that is not an element (group headers, empty lists).</summary>
        private void AddLine(string kind, string value, int depth)
        {
            text.Append(new string(' ', depth * 2)).Append("    ").Append(kind);
            if (!string.IsNullOrEmpty(value))
            {
                text.Append(": ").Append(value);
            }
            text.AppendLine();
        }
    }
}
