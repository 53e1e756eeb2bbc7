// Stand-in for MSAL's Android-only Microsoft.Identity.Client.AuthenticationContinuationHelper (the
// net10 Microsoft.Identity.Client has no such type). Plain stand-in: no interactive sign-in runs
// in an Android browser here, so there is nothing to continue.
using Android.App;
using Android.Content;

namespace Microsoft.Identity.Client
{
    public static class AuthenticationContinuationHelper
    {
        public static void SetAuthenticationContinuationEventArgs(int requestCode, Result resultCode, Intent data)
        {
        }
    }
}
