/*
 * Declares a class with no members, so its instances carry no data.
 */
namespace Evvotix.Models
{
    public class FeatureConfiguration
    {
    }
}
