using Evvotix.Models;

namespace Evvotix.ViewModels.Data
{
    /// <summary>
    /// A student's quiz or assignment result row; Models.QuizResult holds all of its members.
    /// </summary>
    public class QuizResultViewModel : QuizResult
    {
    }
}
