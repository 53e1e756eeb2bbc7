// Stand-in for Plugin.FirebaseAuth: the service type of a field the app declares and never uses.
// Plain stand-in: an empty interface.
namespace Plugin.FirebaseAuth
{
    public interface IFirebaseAuth
    {
    }
}
