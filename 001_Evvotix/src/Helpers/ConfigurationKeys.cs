namespace Evvotix.Helpers
{
}
