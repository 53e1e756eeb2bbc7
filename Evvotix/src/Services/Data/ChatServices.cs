/*
 * Reads and writes chat messages in a Firebase Realtime Database under the "messages" node,
 * grouped by a conversation key. GetAllMessages reads one key's children a single time and copies
 * each stored object into a new ChatDetails, filling username from the stored user field.
 * SendMessage posts the same message twice, once under the sender-then-partner key and once under
 * the partner-then-sender key. Each participant's own conversation node then holds a copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Firebase.Auth;
using Firebase.Database;
using Firebase.Database.Query;
using Evvotix.Models.Chat;
using Evvotix.Services.Interfaces;

namespace Evvotix.Services.Data
{
    public class ChatServices :IChatService
    {
        private FirebaseClient firebase = new FirebaseClient("https://chat-notifications.example/");

        public async Task<List<ChatDetails>> GetAllMessages(string user)
        {
            return (await firebase.Child($"messages").Child(user).OnceAsync<ChatDetails>()).Select(item => new ChatDetails
            {   id=item.Object.id,
                email=item.Object.email,
                username=item.Object.user,
                chat=item.Object.chat,
                date=item.Object.date,
                message=item.Object.message,
            }).ToList();
        }

        public void ListenForMessages(Action<FirebaseObject<Message>> onMessageUpdate)
        {
        }

        public async Task SendMessage(string text )
        {
            // Uses local time with a 24-hour hour that has no leading zero, so nine in the morning
            // prints as 9:05 rather than 09:05.
            string dateE = DateTime.Now.ToString("MM/dd/yyyy H:mm");
            string emaiL = "admin@mail.example";
            string useriD = "1234";
            string useR = "Admin";
            string chatwith = "CHAT_PARTNER_UID";
            await firebase.Child($"messages").Child(useriD + "_" + chatwith).PostAsync(new ChatDetails
            {
                chatread = "0",
                date =dateE,
                email = emaiL,
                id= useriD,
                message=text,
                user = useR,
               
            }) ;
            
            // Mirrored key for the partner's side. This post runs only after the first one
            // completes, so a failure there leaves this copy unwritten.
            await firebase.Child($"messages").Child(chatwith + "_" + useriD).PostAsync(new ChatDetails
            {
                chatread = "0",
                date = dateE,
                email = emaiL,
                id = useriD,
                message = text,
                user = useR
            });
        }
    }
}
