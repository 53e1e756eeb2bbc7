// Stand-in for Firebase.Auth (FirebaseAuthentication.net): its namespace, which the app imports
// without using. Plain stand-in: a placeholder so the using directive compiles.
namespace Firebase.Auth
{
    internal static class NamespacePlaceholder
    {
    }
}
