/*
 * Two kinds of task: Assigment or Quiz.
 */
namespace Evvotix.Models.Enums
{
    public enum AssigmentTypes
    {
        Assigment,
        Quiz
    }
}
