using Evvotix.Models;

namespace Evvotix.Views.Razor
{
    /// <summary>
    /// The subscription guide that an "appsubscription" link opens for a guest: how to subscribe,
    /// and a button that reports code 0 back through the page's URL (as the Fawry page reports its
    /// result), which sends the guest on to log in.
    /// </summary>
    public class SubscriptionGuideTemplate : FawryTemplateBase
    {
        public AppLinkModel Model { get; set; }

        public override void Execute()
        {
            WriteLiteral("<!DOCTYPE html><html lang=\"ar\" dir=\"rtl\"><head><title>دليل الاشتراك</title>\r\n");
            WriteLiteral("    <meta name=\"viewport\" content=\"width=device-width\">\r\n");
            WriteLiteral("    <meta http-equiv=\"Content-Type\" content=\"text/html;charset=UTF-8\">\r\n</head>\r\n<body>\r\n");
            WriteAttribute("src", "    <img src=\"", "\"", System.Tuple.Create<string, object, bool>("", Model.BaseUrl, false), System.Tuple.Create<string, object, bool>("", "/logo.svg", true));
            WriteLiteral(" alt=\"\">\r\n");
            WriteLiteral("    <h2>اشترك في إيفوتكس</h2>\r\n");
            WriteLiteral("    <p>سجل دخولك بحساب الطالب، ثم اختر الباقة وطريقة الدفع لتفتح كل الدروس.</p>\r\n");
            WriteLiteral("    <button onclick=\"Navigate('0')\">تسجيل الدخول</button>\r\n");
            WriteLiteral("    <script>\r\n");
            WriteLiteral("        function Navigate(_code) {\r\n");
            WriteLiteral("            var data = { code: _code, description: \"login\" };\r\n");
            WriteLiteral("            window.location.replace(JSON.stringify(data));\r\n");
            WriteLiteral("        }\r\n");
            WriteLiteral("    </script>\r\n</body>\r\n</html>\r\n");
        }
    }
}
