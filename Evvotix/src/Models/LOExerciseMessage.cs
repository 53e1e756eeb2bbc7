namespace Evvotix.Models
{
    /// <summary>
    /// Exercise result message. Points and progress are doubles, and action is free text.
    /// </summary>
    public class LOExerciseMessage
    {
        public int code { get; set; }
        public double points { get; set; }
        public double progress { get; set; }
        public string action { get; set; }
    }
}
