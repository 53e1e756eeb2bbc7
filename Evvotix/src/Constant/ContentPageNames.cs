namespace Evvotix.Constant
{
    /// <summary>
    /// Navigation parameter keys read by the verification pages.
    /// </summary>
    public static class ContentPageNames
    {
        /// <summary>
        /// The User being verified.
        /// </summary>
        public const string UserProfile = nameof(UserProfile);

        /// <summary>
        /// A bool; true asks the page to send the verification SMS.
        /// </summary>
        public const string SendSMS = nameof(SendSMS);
    }
}
