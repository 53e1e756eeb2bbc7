// Stand-in for Xamarin.Facebook (the Facebook Android SDK binding): the callback manager and the
// login manager's behaviour setting. Plain stand-in: no Facebook; activity results are not handled.
using Android.Content;

namespace Xamarin.Facebook
{
    public interface ICallbackManager
    {
        bool OnActivityResult(int requestCode, int resultCode, Intent data);
    }

    public static class CallbackManagerFactory
    {
        public static ICallbackManager Create()
        {
            return new CallbackManager();
        }

        private class CallbackManager : Java.Lang.Object, ICallbackManager
        {
            public bool OnActivityResult(int requestCode, int resultCode, Intent data)
            {
                return false;
            }
        }
    }
}

namespace Xamarin.Facebook.Login
{
    public enum LoginBehavior
    {
        NativeWithFallback,
        NativeOnly,
        WebOnly
    }

    public class LoginManager : Java.Lang.Object
    {
        public static LoginManager Instance { get; } = new LoginManager();

        public LoginBehavior LoginBehavior { get; private set; } = LoginBehavior.NativeWithFallback;

        public LoginManager SetLoginBehavior(LoginBehavior loginBehavior)
        {
            LoginBehavior = loginBehavior;
            return this;
        }
    }
}
