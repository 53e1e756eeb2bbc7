using Evvotix.Models;

namespace Evvotix.Views.Razor
{
    /// <summary>
    /// A learning object that is only read, shown sideways at its own width and height.
    /// </summary>
    public class InActiveLandscapeTemplate : FawryTemplateBase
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
WriteLiteral(" style=\"border:0\"></iframe>\n</body></html>\n");
        }
    }
}
