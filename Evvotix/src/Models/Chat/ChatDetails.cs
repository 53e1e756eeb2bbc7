namespace Evvotix.Models.Chat
{
    /// <summary>
    /// A message entry as stored under "messages" in the Firebase database. Everything is text:
    /// date is "MM/dd/yyyy H:mm" local time and chatread is "0" until read. The sender's name is
    /// stored as user; username holds the same name once read back.
    /// </summary>
    public class ChatDetails
    {
        public string id { get; set; }
        public string email { get; set; }
        public string user { get; set; }
        public string username { get; set; }
        public string chat { get; set; }
        public string chatread { get; set; }
        public string date { get; set; }
        public string message { get; set; }
    }
}
