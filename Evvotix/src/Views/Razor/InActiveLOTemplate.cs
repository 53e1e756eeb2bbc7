using Evvotix.Models;

namespace Evvotix.Views.Razor
{
    /// <summary>
    /// A learning object that is only read (types 0 and 8): its file in a frame, nothing reported.
    /// </summary>
    public class InActiveLOTemplate : FawryTemplateBase
    {
        public LOItem Model { get; set; }

        public override void Execute()
        {
WriteLiteral("<html lang=\"ar\" dir=\"rtl\"><head><meta charset=\"utf-8\"><title>");
            Write(Model.Name);
WriteLiteral("</title></head>\n<body style=\"margin:0\">\n<iframe");
            WriteAttribute("src", " src=\"", "\"", System.Tuple.Create("", (object)Model.MyFile, false));
WriteLiteral(" style=\"width:100%;height:100vh;border:0\"></iframe>\n</body></html>\n");
        }
    }
}
