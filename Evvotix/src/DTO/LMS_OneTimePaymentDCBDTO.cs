/*
 * Pairs an Error with a OneTimePaymenResponse payload held in OneTimePaymen.
 */
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class LMS_OneTimePaymentDCBDTO
    {
        public Error Error { get; set; }

        public OneTimePaymenResponse OneTimePaymen { get; set; }
    }
}
