/*
 * Pairs a single integer ActivityId with an Error value.
 */
using Evvotix.Models;
using Refit;
using Acr.UserDialogs;

namespace Evvotix.DTO
{
    public class LOActivityDTO
    {
        public  int ActivityId { get; set; }
        public Error Error { get; set; }
    }
}
