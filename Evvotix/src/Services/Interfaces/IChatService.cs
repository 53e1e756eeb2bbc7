/*
 * Defines chat: sending text, loading a user's history, and a Firebase listener whose callback
 * receives each change as a FirebaseObject<Message>, which pairs the record key with its Message.
 */
using Evvotix.Models.Chat;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using Firebase.Database;
using Firebase.Database.Query;
using Newtonsoft.Json;

namespace Evvotix.Services.Interfaces
{
    public interface IChatService
    {
        Task SendMessage(string text);
        Task<List<ChatDetails>> GetAllMessages(string user);
        void ListenForMessages(Action<Firebase.Database.FirebaseObject<Message>> onMessageUpdate);
    }
}
