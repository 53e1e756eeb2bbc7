/*
 * Wraps a single Quiz value, with no error field.
 */
using Evvotix.Models;
using Acr.UserDialogs;

namespace Evvotix.DTO
{
    public class QuizDTO
    {
        public Quiz Quiz { get; set; }
    }
}
