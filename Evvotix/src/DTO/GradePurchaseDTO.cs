/*
 * Declares GradePurchaseDTO with no members, so it carries no data.
 */
using Evvotix.Models;

namespace Evvotix.DTO
{
    public class GradePurchaseDTO
    {

    }
}
