using Evvotix.Models;

namespace Evvotix.Views.Razor
{
    /// <summary>
    /// A learning object shown upright: its file in a frame, and the link that reports it done
    /// (the page reads the result code from the last segment of the link).
    /// </summary>
    public class LOPortraitTemplate : FawryTemplateBase
    {
        public LOItem Model { get; set; }

        public override void Execute()
        {
WriteLiteral("<html lang=\"ar\" dir=\"rtl\"><head><meta charset=\"utf-8\"><title>");
            Write(Model.Name);
WriteLiteral("</title></head>\n<body style=\"margin:0\">\n<iframe");
            WriteAttribute("src", " src=\"", "\"", System.Tuple.Create("", (object)Model.MyFile, false));
WriteLiteral(" style=\"width:100%;height:90vh;border:0\"></iframe>\n<p><a href=\"lo://result/%7B%22code%22%3A4%7D\">أنهيت الدرس</a></p>\n</body></html>\n");
        }
    }
}
