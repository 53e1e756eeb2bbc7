using Evvotix.Constant;

namespace Evvotix.Models
{
    /// <summary>
    /// Dialog names the activity quiz shows through the dialog service.
    /// </summary>
    public static class EPOPupType
    {
        public const string QuizActivityFinishDialog = NavigationPath.QuizActivityFinishDialog;
        public const string QuizActivityExitDialog = NavigationPath.QuizActivityExitDialog;
    }
}
