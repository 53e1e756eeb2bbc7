using Evvotix.Models;

namespace Evvotix.Views.Razor
{
    /// <summary>
    /// A learning object shown sideways, at its own width and height, with the link that reports it
    /// done (the result code is the last segment of the link).
    /// </summary>
    public class LOLandscapeTemplate : FawryTemplateBase
    {
        public LOItem Model { get; set; }

        public override void Execute()
        {
WriteLiteral("<html lang=\"ar\" dir=\"rtl\"><head><meta charset=\"utf-8\"><title>");
            Write(Model.Name);
WriteLiteral("</title></head>\n<body style=\"margin:0\">\n<iframe");
            WriteAttribute("src", " src=\"", "\"", System.Tuple.Create("", (object)Model.MyFile, false));
            WriteAttribute("width", " width=\"", "\"", System.Tuple.Create("", (object)Model.W, false));
            WriteAttribute("height", " height=\"", "\"", System.Tuple.Create("", (object)Model.H, false));
WriteLiteral(" style=\"border:0\"></iframe>\n<p><a href=\"lo://result/%7B%22code%22%3A4%7D\">أنهيت الدرس</a></p>\n</body></html>\n");
        }
    }
}
