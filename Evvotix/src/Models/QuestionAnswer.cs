/*
 * One answered question within a quiz submission.
 */
using Refit;

namespace Evvotix.Models
{
    public class QuestionAnswer
    {
        /// <summary>
        /// AliasAs with nameof keeps each serialized field name identical to its property name.
        /// </summary>
        [AliasAs(nameof(QuestionId))]

        public int QuestionId { get; set; }

        [AliasAs(nameof(UserChoice))]

        public int UserChoice { get; set; }

        [AliasAs(nameof(CorrChoice))]

        public int CorrChoice { get; set; }
    }


}
