// Stand-in for Java.IO.File (what Android.OS.Environment returns). Plain stand-in: a path.
namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            AbsolutePath = path;
        }

        public string AbsolutePath { get; }
    }
}
