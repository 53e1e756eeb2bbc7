// Stand-in for Firebase.FirebaseApp (Xamarin.Firebase.Common). Plain stand-in: initializing gives
// the one default app; nothing connects to Firebase.
using Android.Content;

namespace Firebase
{
    public class FirebaseApp : Java.Lang.Object
    {
        private static FirebaseApp instance;

        public static FirebaseApp InitializeApp(Context context)
        {
            return instance ??= new FirebaseApp();
        }
    }
}
