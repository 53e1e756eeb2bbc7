using Evvotix.Models;

namespace Evvotix.ViewModels.Data
{
    /// <summary>
    /// A student's quiz or assignment result row; Models.QuizResult holds its members but the
    /// score text the teacher's result rows show (FullDegree, such as "2 / 3").
    /// </summary>
    public class QuizResultViewModel : QuizResult
    {
        public string FullDegree { get; set; }
    }
}
