/*
 * Kinds of general text: default, warning, error, or alert.
 */
namespace Evvotix.Models.Enums
{
    public enum GeneralTextType
    {
        Default,
        Warning,
        Error,
        AlertTextType
    }
}
