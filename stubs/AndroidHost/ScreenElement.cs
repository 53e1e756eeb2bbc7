// The console host: one line of the text screen. Real work: what the line shows and what it stands
// for (the Forms object a command acts on).
using Xamarin.Forms;

namespace AndroidHost
{
    public sealed class ScreenElement
    {
        internal ScreenElement(int number, string kind, string text, object target, int depth)
        {
            Number = number;
            Kind = kind;
            Text = text;
            Target = target;
            Depth = depth;
        }

        /// <summary>The number commands use; 0 for a line that cannot be used (covered by a popup, dialog or alert).</summary>
        public int Number { get; }

        /// <summary>label, tap, button, entry, editor, search, picker, date, time, switch, checkbox, radio,
        /// slider, stepper, busy, web, link (of a web view's page), list, group, item, refresh, tab, toolbar, background, loading.</summary>
        public string Kind { get; }

        public string Text { get; }

        /// <summary>The Forms object (a view, a cell, a page, a toolbar item, a list item or a popup).</summary>
        public object Target { get; }

        public int Depth { get; }

        public override string ToString()
        {
            string number = Number > 0 ? "[" + Number + "]" : " - ";
            return new string(' ', Depth * 2) + number + " " + Kind + (string.IsNullOrEmpty(Text) ? string.Empty : ": " + Text);
        }
    }

    /// <summary>One item of a ListView, CollectionView or CarouselView.</summary>
    public sealed class ListItem
    {
        internal ListItem(View owner, object item, int index, int groupIndex, int indexInGroup, View view, Cell cell)
        {
            Owner = owner;
            Item = item;
            Index = index;
            GroupIndex = groupIndex;
            IndexInGroup = indexInGroup;
            View = view;
            Cell = cell;
        }

        public View Owner { get; }

        public object Item { get; }

        /// <summary>Position in the whole list (for a grouped list, counted over all groups).</summary>
        public int Index { get; }

        /// <summary>-1 when the list is not grouped.</summary>
        public int GroupIndex { get; }

        public int IndexInGroup { get; }

        /// <summary>The item's view made from the template (null for a ListView cell that is not a ViewCell).</summary>
        public View View { get; }

        /// <summary>The ListView cell; null for CollectionView and CarouselView.</summary>
        public Cell Cell { get; }
    }

    /// <summary>The area around a popup or dialog (a tap there may close it).</summary>
    public sealed class OverlayBackground
    {
        internal OverlayBackground(object overlay)
        {
            Overlay = overlay;
        }

        /// <summary>A Rg PopupPage or a Prism dialog view.</summary>
        public object Overlay { get; }
    }
}
