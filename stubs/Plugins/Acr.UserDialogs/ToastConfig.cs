// Stand-in for Acr.UserDialogs: the settings of one toast.
// Plain stand-in: holds the values; nothing is drawn.
using System;
using System.Drawing;

namespace Acr.UserDialogs
{
    public class ToastConfig
    {
        public ToastConfig(string message)
        {
            Message = message;
        }

        public string Message { get; set; }

        public TimeSpan Duration { get; set; } = TimeSpan.FromSeconds(3);

        public Color BackgroundColor { get; set; } = Color.Empty;

        public ToastConfig SetBackgroundColor(Color color)
        {
            BackgroundColor = color;
            return this;
        }
    }
}
