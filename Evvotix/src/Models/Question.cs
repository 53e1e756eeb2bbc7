/*
 * Quiz question with its choices, the number of the correct choice, a hint and an explanatory
 * learning item.
 */
using System.Collections.Generic;

namespace Evvotix.Models
{
    public class Question
    {
        /// <summary>
        /// ListChoice and ExplanatoryLO start as an empty list and a blank LOItem, so neither is
        /// null after construction.
        /// </summary>
        public Question()
        {
            this.ListChoice = new List<Choice>();
            this.ExplanatoryLO = new LOItem();
        }
        public int QuestionId { get; set; }
        public int QuestionType { get; set; }
        public string QuestionText { get; set; }
        public int CorrectChoice { get; set; }
        public List<Choice> ListChoice { get; set; }
        public LOItem ExplanatoryLO { get; set; }
        public string Hint { get; set; }
    }
}
