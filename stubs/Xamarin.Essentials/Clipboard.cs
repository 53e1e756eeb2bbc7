// Stands in for Xamarin.Essentials.Clipboard. Plain stand-in: nothing here reads the clipboard back,
// so the copied text is not kept.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Clipboard
    {
        public static Task SetTextAsync(string value)
        {
            return Task.CompletedTask;
        }
    }
}
