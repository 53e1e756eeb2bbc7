namespace Evvotix.Models
{
    /// <summary>
    /// The carrier chosen on the subscription form. The form's view model raises its change event
    /// under this property name.
    /// </summary>
    public class SubscribtionModel
    {
        public string MobileOperator { get; set; }
    }
}
