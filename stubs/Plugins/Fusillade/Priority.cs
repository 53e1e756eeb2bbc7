// Stand-in for Fusillade: the request priority passed to the app's IApiService<T>.GetApi.
// Plain stand-in: the values the app names.
namespace Fusillade
{
    public enum Priority
    {
        Background = 20,
        UserInitiated = 100
    }
}
