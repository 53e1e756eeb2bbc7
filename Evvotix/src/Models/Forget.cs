namespace Evvotix.Models
{
    /// <summary>
    /// The fields of the reset-password form. The form's view model raises its change events
    /// under these property names.
    /// </summary>
    public class Forget
    {
        public string EmailOrPhone { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string ConfirmPassword { get; set; }
    }
}
