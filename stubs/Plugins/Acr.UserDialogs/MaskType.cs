// Stand-in for Acr.UserDialogs: how the loading overlay covers the screen.
// Plain stand-in: the value is accepted and not drawn.
namespace Acr.UserDialogs
{
    public enum MaskType
    {
        Black
    }
}
