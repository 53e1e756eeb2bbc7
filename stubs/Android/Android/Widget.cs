// Stand-in for Android.Widget.Toast. Real work for the host: a shown toast is raised on Toast.Shown
// (the host prints it as a message line).
using System;
using Android.Content;

namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    public class Toast : Java.Lang.Object
    {
        private readonly string text;

        private Toast(string text)
        {
            this.text = text;
        }

        /// <summary>Raised with the text of each toast when it is shown.</summary>
        public static event Action<string> Shown;

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast(text);
        }

        public void Show()
        {
            Shown?.Invoke(text);
        }
    }
}
