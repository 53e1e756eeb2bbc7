using System;
using Prism.Mvvm;

namespace Evvotix.Models.Chat
{
    /// <summary>
    /// One chat line as shown on the chat page. Text raises PropertyChanged, because a message that
    /// Firebase sends again under a known key only replaces the text of the one already shown.
    /// </summary>
    public class Message : BindableBase
    {
        private string text;
        public string Text
        {
            get => text;
            set => SetProperty(ref text, value);
        }

        public DateTime Date { get; set; }

        public string UserId { get; set; }
    }
}
