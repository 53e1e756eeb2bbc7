namespace Evvotix.DTO
{
    /// <summary>
    /// Email verification reply with description and comment text.
    /// </summary>
    public class VerificationEmailDTO : BaseDTO
    {
        public string Description { get; set; }
        public string Comment { get; set; }
    }
}
