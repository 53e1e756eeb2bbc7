// Stand-in for Plugin.CurrentActivity: the activity tracker the Android activity starts.
// Plain stand-in: it keeps what it is given and nothing reads it.
namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        void Init(object activity, object bundle);
    }

    public static class CrossCurrentActivity
    {
        public static ICurrentActivity Current { get; } = new CurrentActivityImplementation();
    }

    public class CurrentActivityImplementation : ICurrentActivity
    {
        public object Activity { get; private set; }

        public void Init(object activity, object bundle)
        {
            Activity = activity;
        }
    }
}
