/*
 * Plain holder for one answer choice: an integer id, an integer type and the content text.
 */
namespace Evvotix.Models
{
    public class Choice
    {
        public int ChoiceId { get; set; }

        public int ChoiceType { get; set; }

        public string ChoiceContent { get; set; }
    }
}
