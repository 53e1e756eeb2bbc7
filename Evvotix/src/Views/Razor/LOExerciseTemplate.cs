using Evvotix.Models;

namespace Evvotix.Views.Razor
{
    /// <summary>
    /// An exercise: its file in a frame and the two results it can report, each a link whose last
    /// segment is the exercise message {code, points, progress, action}; the finished one closes the
    /// page (action).
    /// </summary>
    public class LOExerciseTemplate : FawryTemplateBase
    {
        public LOItem Model { get; set; }

        public override void Execute()
        {
            string half = System.Uri.EscapeDataString("{\"code\":2,\"points\":" + (Model.LoPoints / 2) + ",\"progress\":50}");
            string done = System.Uri.EscapeDataString("{\"code\":4,\"points\":" + Model.LoPoints + ",\"progress\":100,\"action\":\"close\"}");
WriteLiteral("<html lang=\"ar\" dir=\"rtl\"><head><meta charset=\"utf-8\"><title>");
            Write(Model.Name);
WriteLiteral("</title></head>\n<body style=\"margin:0\">\n<iframe");
            WriteAttribute("src", " src=\"", "\"", System.Tuple.Create("", (object)Model.MyFile, false));
WriteLiteral(" style=\"width:100%;height:85vh;border:0\"></iframe>\n<p><a href=\"lo://result/");
WriteLiteral(half);
WriteLiteral("\">حللت نصف التدريب</a></p>\n<p><a href=\"lo://result/");
WriteLiteral(done);
WriteLiteral("\">أنهيت التدريب</a></p>\n</body></html>\n");
        }
    }
}
