/*
 * Holds a chat screen's message list and send command. The constructor starts a background load
 * that fetches all messages for a fixed thread id from IChatService, turns each ChatDetails into a
 * Message and adds it to Messages on the main thread. SendMessage sends the current Message text
 * through the service and then appends a local copy. HandleNewMessage merges Firebase updates by
 * key through _messageDictionary. It edits the text of known messages and adds new ones, raising
 * MessageAdded.
 */
using Prism.Commands;
using Prism.Mvvm;
using Evvotix.Models.Chat;
using Evvotix.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Evvotix.ViewModels.Chat
{
    public class ChatPageViewModel : BindableBase
    {
        readonly IChatService _messageService;
        /// <summary>
        /// Maps Firebase keys to Message objects already in _messages. A repeated key updates the
        /// text in place instead of adding a duplicate.
        /// </summary>
        Dictionary<string, Message> _messageDictionary = new Dictionary<string, Message>();

        ObservableCollection<Message> _messages = new ObservableCollection<Message>();
    
        DelegateCommand sendMessageCommand;
        string message;

        public Command LoadItemsCommand { get; }
        public event EventHandler MessageAdded;

        public ChatPageViewModel(IChatService messageService)
        {
            _messageService = messageService;
            Items = new ObservableCollection<ChatDetails>();
            SendMessageCommand = new DelegateCommand(async () => { await SendMessage(); });
            // The load is started but not awaited, so the constructor returns before any messages
            // arrive, and its failures are swallowed inside ExecuteLoadItemsCommand.
            Task.Run(async () => { await ExecuteLoadItemsCommand(); });
        }
        public async Task ExecuteLoadItemsCommand()
        {
            try
            {
                string thread = "1234_Tkhb686cjghCOIY7DVSas6kQuVC3";
                var lstMessages =  await _messageService.GetAllMessages(thread);
                foreach (ChatDetails chat in lstMessages)
                {
                    var item = new Message
                        {
                            Text = chat.message,
                            Date = Convert.ToDateTime(chat.date),
                            UserId = chat.id,
                        };
                    // Each addition is posted to the main thread because this loop runs on a
                    // thread-pool thread from Task.Run, and the bound collection is changed from
                    // the UI.
                    Device.BeginInvokeOnMainThread(() => Messages.Add(item));
                }
            }
            catch (Exception)
            {

            }
        }
        void HandleNewMessage(Firebase.Database.FirebaseObject<Message> message)
        {
            if (message.Object != null)
            {
                // A known key only changes Text, so MessageAdded is raised only for new keys.
                if (_messageDictionary.ContainsKey(message.Key))
                {
                    _messageDictionary[message.Key].Text = message.Object.Text;
                }
                else
                {
                    _messageDictionary[message.Key] = message.Object;
                    _messages.Add(message.Object);

                    MessageAdded?.Invoke(this, null);
                }
            }
        }

        public async Task SendMessage()
        {
            // A null or empty Message sends nothing and adds nothing.
            if (string.IsNullOrEmpty(Message))
                return;

            await _messageService.SendMessage(Message);
            // The local copy is appended only after the service call completes, and it carries
            // UserId "1234" and the device's current time.
            Messages.Add(new Message { Date = DateTime.Now, Text = Message, UserId = "1234" });
        }

        public ObservableCollection<ChatDetails> Items
        {
            get;
        }

        public ObservableCollection<Message> Messages
        {
            get => _messages;
            set
            {
                if (Equals(Messages, value))
                {
                    return;
                }

                SetProperty(ref _messages, value);
            }
        }

        public DelegateCommand SendMessageCommand
        {
            get => sendMessageCommand;
            set
            {
                if (Equals(sendMessageCommand, value))
                {
                    return;
                }
                sendMessageCommand = value;
                OnPropertyChanged(nameof(SendMessageCommand));
            }
        }

        public string Message
        {
            get => message;
            set
            {
                if (string.Equals(message, value, StringComparison.Ordinal))
                {
                    return;
                }
                SetProperty(ref message, value);
            }
        }
    }
}
