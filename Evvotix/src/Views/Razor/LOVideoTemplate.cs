using Evvotix.Models;

namespace Evvotix.Views.Razor
{
    /// <summary>
    /// A video learning object; the link after it stands for the video's end (any link the page
    /// follows counts as the video seen).
    /// </summary>
    public class LOVideoTemplate : FawryTemplateBase
    {
        public LOItem Model { get; set; }

        public override void Execute()
        {
WriteLiteral("<html lang=\"ar\" dir=\"rtl\"><head><meta charset=\"utf-8\"><title>");
            Write(Model.Name);
WriteLiteral("</title></head>\n<body style=\"margin:0;background:#000\">\n<iframe");
            WriteAttribute("src", " src=\"", "\"", System.Tuple.Create("", (object)Model.MyFile, false));
WriteLiteral(" style=\"width:100%;height:90vh;border:0\" allowfullscreen></iframe>\n<p><a href=\"lo://result/ended\">انتهى الفيديو</a></p>\n</body></html>\n");
        }
    }
}
