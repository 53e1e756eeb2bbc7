using Evvotix.Models;
using System.CodeDom.Compiler;
using System.Linq;
namespace Evvotix.Views.Razor
{
    [GeneratedCode("RazorTemplatePreprocessor", "17.0.0.343")]
    public class FawryTemplate : FawryTemplateBase
    {
        #line hidden
        public FawryModel Model { get; set; }

        private static string JsString(object value)
        {
            if (value == null)
                return null;
            return value.ToString().Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n").Replace("\u2028", "\\u2028").Replace("\u2029", "\\u2029");
        }

        public override void Execute()
        {
WriteLiteral("\r\n");

WriteLiteral("\r\n");

WriteLiteral("\r\n<!DOCTYPE html>\r\n<html>\r\n<head");

WriteLiteral(" lang=\"ar\"");

WriteLiteral(" dir=\"rtl\"");

WriteLiteral(">\r\n    <meta");

WriteLiteral(" name=\"viewport\"");

WriteLiteral(" content=\"width=device-width\"");

WriteLiteral(">\r\n    <meta");

WriteLiteral(" http-equiv=\"Content-Type\"");

WriteLiteral(" content=\"text/html;charset=UTF-8\"");

WriteLiteral(">\r\n    ");

WriteLiteral("\r\n    <link");

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" href=\"https://www.atfawry.com/atfawry/plugin/assets/payments/css/fawrypay-payments.cs" +
"s\"");

WriteLiteral(">\r\n    <style>\r\n        ");

WriteLiteral("@font-face {\r\n            font-family: Cairo;\r\n            src: url(");

            Write(Model.BaseUrl);

WriteLiteral("/Cairo-Regular.ttf);\r\n        }\r\n\r\n        body::before {\r\n            content: \"\";\r\n            background-image: url(");

            Write(Model.BaseUrl);

WriteLiteral("/preloader.gif);\r\n            position: absolute;\r\n            top: 0;\r\n            right: 0;\r\n            bottom: 0;\r\n            left: 0;\r\n            background-repeat: no-repeat;\r\n            margin: auto;\r\n            background-position: center;\r\n            z-index: -1;\r\n        }\r\n\r\n        .noneBefore::before {\r\n            display: none;\r\n        }\r\n\r\n        #waitingFawry,\r\n        #rightMassage,\r\n        #wrongMassage {\r\n            width: 100%;\r\n            height: 100%;\r\n            display: none;\r\n            justify-content: center;\r\n            align-items: center;\r\n            position: absolute;\r\n            top: 0;\r\n            bottom: 0;\r\n            right: 0;\r\n            left: 0;\r\n            z-index: -1;\r\n            margin: auto;\r\n            flex-direction: column;\r\n            /* background-color: #e9e9e9; */\r\n        }\r\n\r\n        ");

WriteLiteral("@keyframes logo {\r\n            from {\r\n                transform: scale(.8);\r\n            }\r\n\r\n            50% {\r\n                transform: scale(1.1)\r\n            }\r\n\r\n            to {\r\n                transform: scale(.8);\r\n            }\r\n        }\r\n\r\n        #waitingFawry img,\r\n        #rightMassage img,\r\n        #wrongMassage img {\r\n            width: 50%;\r\n            animation-name: logo;\r\n            transform: scale(.8);\r\n            animation-duration: 2s;\r\n            animation-iteration-count: 3;\r\n            margin-bottom: 9%;\r\n        }\r\n\r\n        #waitingFawry img:hover {\r\n            transform: rotate(10deg) scale(1.1);\r\n        }\r\n\r\n        #waitingFawry p,\r\n        #rightMassage p,\r\n        #wrongMassage p {\r\n            font-size: 5vw;\r\n            text-align: center;\r\n            font-family: Cairo;\r\n            margin: 0;\r\n            color: #4d426d;\r\n            font-weight: bold;\r\n            line-height: 1.5;\r\n        }\r\n\r\n        #waitingFawry button,\r\n        #rightMassage button,\r\n        #wrongMassage button {\r\n            font-size: 4vw;\r\n            text-align: center;\r\n            font-family: Cairo;\r\n            margin: 3vw;\r\n            padding: 1vw 8vw;\r\n            border: .2vw solid #4d426d;\r\n            background: #4d426d;\r\n            border-radius: 1vw;\r\n            color: white;\r\n        }\r\n        #fawryPayPaymentFrame {\r\n            width: 96% !important;\r\n            height: 100vh !important;\r\n        }\r\n    </style>\r\n</head>\r\n<body>\r\n\r\n    ");

WriteLiteral("\r\n    ");

WriteLiteral("\r\n    <script");

WriteLiteral(" src=\"https://www.atfawry.com/atfawry/plugin/assets/payments/js/fawrypay-payments.js\"");

WriteLiteral("></script>\r\n\r\n    ");

WriteLiteral("\r\n\r\n\r\n    <div");

WriteLiteral(" id=\"fawry-UAT\"");

WriteLiteral("></div>\r\n\r\n    <di");

WriteLiteral(" id=\"waitingFawry\"");

WriteLiteral(">\r\n        <img");

WriteAttribute("src", " src=\"", "\"", new System.Tuple<string, object, bool>[]{System.Tuple.Create<string, object, bool>("", (object)(Model.BaseUrl), false), System.Tuple.Create<string, object, bool>("", (object)("/logo.svg"), true)});

WriteLiteral(" alt=\"\"");

WriteLiteral(">\r\n        <p>يرجي الانتظار قليلًا سوف تصل رسالة نصيه علي رقمك لاستكمال اجراءات ال" +
"دفع بأحد فروع خدمة فوري</p>\r\n        <p>او يمكنك الدفع عن طريق تطبيق فوري</p>\r\n " +
"       <button");

WriteLiteral(" class=\"btnBack\"");

WriteLiteral(" onclick=\"NavigateBack(\'-1\')\"");

WriteLiteral(">عودة</button>\r\n    </di>\r\n    <div");

WriteLiteral(" id=\"rightMassage\"");

WriteLiteral(">\r\n        <img");

WriteAttribute("src", " src=\"", "\"", new System.Tuple<string, object, bool>[]{System.Tuple.Create<string, object, bool>("", (object)(Model.BaseUrl), false), System.Tuple.Create<string, object, bool>("", (object)("/right.svg"), true)});

WriteLiteral(" alt=\"right Massage\"");

WriteLiteral(">\r\n        <p>جاري اتمام اجراءات عملية الشراء و التي قد تستغرق بعض الوقت</p>\r\n   " +
"     <button");

WriteLiteral(" class=\"btnBack\"");

WriteLiteral(" onclick=\"NavigateBack(\'10\')\"");

WriteLiteral(">عودة</button>\r\n    </div>\r\n    <div");

WriteLiteral(" id=\"wrongMassage\"");

WriteLiteral(">\r\n        <img");

WriteAttribute("src", " src=\"", "\"", new System.Tuple<string, object, bool>[]{System.Tuple.Create<string, object, bool>("", (object)(Model.BaseUrl), false), System.Tuple.Create<string, object, bool>("", (object)("/wrong.svg"), true)});

WriteLiteral(" alt=\"wrong Massage\"");

WriteLiteral(">\r\n        <p>نأسف .. هناك خطأ في اجراءات طلب الدفع <br>راجع البيانات المستخد" +
"مة وحاول مرة أخرى</p>\r\n        <p");

WriteLiteral(" id=\"code\"");

WriteLiteral(" style=\"color:red\"");

WriteLiteral("></p>\r\n        <p");

WriteLiteral(" id=\"reason\"");

WriteLiteral(" style=\"color:red\"");

WriteLiteral("></p>\r\n        <button");

WriteLiteral(" class=\"btnBack\"");

WriteLiteral(" onclick=\"NavigateBack(\'-1\')\"");

WriteLiteral(">عودة</button>\r\n    </div>\r\n\r\n    <script>\r\n        var _name = fromHtmlEntit" +
"ies(\'");

            Write(JsString(Model.customerName));

WriteLiteral("\');\r\n\r\n        function checkout() {\r\n            const configuration = {\r\n  " +
"              locale: \"ar\", //default en, allowed [ar, en]\r\n                divSelec" +
"tor: \'fawry-UAT\', //required and you can change it as desired\r\n                mod" +
"e: \'INSIDE_PAGE\', //required, allowd values [POPUP, INSIDE_PAGE, SIDE_PAGE, SEPA" +
"RATED]DISPLAY_MODE.\r\n                onSuccess: successCallBack, //optional and no" +
"t supported with separated display mode\r\n                onFailure: failureCal" +
"lBack, //optional and not supported with separated display mode\r\n            };\r" +
"\n\r\n            FawryPay.checkout(buildChargeRequest(), configuration);\r\n       " +
" }\r\n\r\n        function buildChargeRequest() {\r\n            const chargeRequest = " +
"{\r\n                merchantCode: \'");

            Write(JsString(Model.merchantCode));

WriteLiteral("\', // the merchant account number in Fawry\r\n                merchantRefNum: " +
"\'");

            Write(JsString(Model.merchantRefNum));

WriteLiteral("\', // order refrence number from merchant side\r\n                customerMobi" +
"le: \'");

            Write(JsString(Model.customerMobile));

WriteLiteral("\',\r\n                customerEmail: \'");

            Write(JsString(Model.customerEmail));

WriteLiteral("\' ,\r\n                customerName: _name ,\r\n                paymentExpiry: \'\'" +
",\r\n                customerProfileId: \'\', // in case merchant has customer pro" +
"filing then can send profile id to attach it with order as reference\r\n          " +
"      chargeItems: [\r\n                    {\r\n                        itemId: \'" +
"");

            Write(JsString(Model.itemId));

WriteLiteral("\',\r\n                        description: \'\',\r\n                        p" +
"rice: ");

            Write(Model.price);

WriteLiteral(",\r\n                        quantity: 1,\r\n                        imageUrl" +
": \'\'\r\n                    }\r\n                ],\r\n                paymentMethod:" +
" \'\',\r\n                returnUrl: \'");

            Write(JsString(Model.returnUrl));

WriteLiteral("\',\r\n                signature: \'");

            Write(JsString(Model.signature));

WriteLiteral("\'\r\n            };\r\n\r\n            return chargeRequest;\r\n        }\r\n\r\n      " +
"  function successCallBack(data) {\r\n            console.log(\'handle success ca" +
"ll back as desired, data\', data);\r\n\r\n            if (data.paymentMethod == \"Pa" +
"yAtFawry\") {\r\n                if (data.statusCode == 200)\r\n                    " +
"PinCodesuccess();\r\n                else\r\n                    wrongMassage(data);" +
"\r\n            }\r\n\r\n            if (data.paymentMethod == \"PayUsingCC\") {\r\n    " +
"            if (data.statusCode == 200)\r\n                    rightMassage();\r\n  " +
"              else\r\n                    wrongMassage(data);\r\n            }\r\n\r\n   " +
"         if (data.paymentMethod == undefined) {\r\n                if (data.status" +
"Code == 200)\r\n                    rightMassage();\r\n            }\r\n\r\n           " +
" window.location.replace(JSON.stringify(data));\r\n            //document.getElem" +
"entById(\'fawryPayPaymentFrame\')?.remove();\r\n        }\r\n\r\n        function failu" +
"reCallBack(data) {\r\n            console.log(\'handle failure call back as desi" +
"red, data\', data);\r\n            wrongMassage(data);\r\n            window.location" +
".replace(JSON.stringify(data));\r\n            //document.getElementById(\'fawryPay" +
"PaymentFrame\')?.remove();\r\n        }\r\n\r\n        setTimeout(function () {\r\n    " +
"        var body = document.querySelector(\'body\');\r\n            body.classList" +
".add(\"noneBefore\");\r\n        }, 3000);\r\n\r\n        function PinCodesuccess() {\r" +
"\n            document.getElementById(\"waitingFawry\").style.display = \"flex\";\r\n  " +
"      }\r\n        function rightMassage() {\r\n            document.getElementByI" +
"d(\"rightMassage\").style.display = \"flex\";\r\n        }\r\n        function wrongM" +
"assage(data) {\r\n            var body = document.querySelector(\'body\');\r\n      " +
"      body.classList.add(\"noneBefore\");\r\n            document.getElementById(\"w" +
"rongMassage\").style.display = \"flex\";\r\n\r\n            checkreason(data);\r\n       " +
" }\r\n\r\n        function checkreason(_data) {\r\n            if (_data.statusCode !=" +
" undefined)\r\n                document.getElementById(\"code\").textContent = _da" +
"ta.statusCode + \" : كود \";\r\n\r\n            if (_data.statusCode == 31187)\r\n       " +
"         document.getElementById(\"reason\").innerHTML = \"تاريخ انتهاء صلاحية بط" +
"اقة الائتمان غير صحيح\";\r\n            else if (_data.statusCode == 31004)\r\n      " +
"          document.getElementById(\"reason\").innerHTML = \"أموال بطاقة الائتمان غ" +
"ير كافية\";\r\n            else if (_data.statusCode == 99901)\r\n                doc" +
"ument.getElementById(\"reason\").innerHTML = \"لقد تم رفض العملية من قبل البنك مصد" +
"ر البطاقة. برجاء التواصل مع البنك الخاص بكم\";\r\n            else if (_data.statusC" +
"ode == 99903)\r\n                document.getElementById(\"reason\").innerHTML = \"لق" +
"د تم رفض العملية مبيانات العملية غير صحيحة او حساب التاجر لدى البنك غير مفعل\";" +
"\r\n\r\n            else if (_data.statusCode == 99904)\r\n                document.getEl" +
"ementById(\"reason\").innerHTML = \"لقد تم رفض العملية من قبل البنك حيث ان البطاقة" +
" ضائعة او مسروقة. برجاء التواصل مع البنك الخاص بكم\";\r\n            else if (_data.st" +
"atusCode == 99905)\r\n                document.getElementById(\"reason\").innerHTML =" +
" \"البنك المصدر غير راغب في قبول المعاملة. اطلب من العميل استخدام بطاقة اخرى او " +
"الاتصال بالبنك لمزيد من التفاصيل\";\r\n            else if (_data.statusCode == 99906)" +
"\r\n                document.getElementById(\"reason\").innerHTML = \"البطاقة المستخد" +
"مة يمكن ان تكون احتيالية. يرجى الاتصال بالبنك المصدر\";\r\n            else if (_data" +
".statusCode == 99907)\r\n                document.getElementById(\"reason\").innerHT" +
"ML = \"البطاقة المستخدمة يمكن ان تكون احتيالية. يرجى الاتصال بالبنك المصدر\";\r\n    " +
"        else if (_data.statusCode == 99908)\r\n                document.getElementB" +
"yId(\"reason\").innerHTML = \"لا يمكن اتمام هذه العملية. برجاء المحاولة مرة اخرى او" +
" استخدام بطاقة اخرى\";\r\n            else if (_data.statusCode == 99910)\r\n                " +
"document.getElementById(\"reason\").innerHTML = \"لا يمكن اتمام هذه العملية. برجاء " +
"المحاولة مرة اخرى او استخدام بطاقة اخرى\";\r\n            else if (_data.statusCode =" +
"= 99912)\r\n                document.getElementById(\"reason\").innerHTML = \"حدث خط" +
"أ أثناء معالجة البطاقة. تأكد من تكوين المدفوعات بشكل صحيح\";\r\n            else if " +
"(_data.statusCode == 99913)\r\n                document.getElementById(\"reason\")." +
"innerHTML = \"مبلغ المعاملة غير صحيح ، يرجى التأكد من إدخال المبلغ بشكل صحيح\";\r\n  " +
"          else if (_data.statusCode == 99914)\r\n                document.getElemen" +
"tById(\"reason\").innerHTML = \" برجاء التحقق من رقم الكارت المستخدم وحاول مرة اخرى" +
"\";\r\n            else if (_data.statusCode == 99915)\r\n                document.ge" +
"tElementById(\"reason\").innerHTML = \"جهة إصدار بطاقة العميل غير موجودة. تحقق من " +
"رقم البطاقة وحاول مرة أخرى\";\r\n            else if (_data.statusCode == 99922)\r\n   " +
"             document.getElementById(\"reason\").innerHTML = \"البنك المصدر لا يستج" +
"يب أثناء المعاملة. حاول مرة اخرى\";\r\n            else if (_data.statusCode == 99930" +
")\r\n                document.getElementById(\"reason\").innerHTML = \"تحقق من اعدادات " +
"حساب التاجر الخاص بك\";\r\n            else if (_data.statusCode == 99931)\r\n          " +
"      document.getElementById(\"reason\").innerHTML = \"تم رفض العملية من قبل الب" +
"نك مصدر البطاقة حيث ان الخدمة غير متاحة للبطاقة المستخدمة\";\r\n            else if (_d" +
"ata.statusCode == 99934)\r\n                document.getElementById(\"reason\").inne" +
"rHTML = \"تم رفض المعاملة من قبل البنك المصدر لوجود احتيال مشتبه به على رقم البطاق" +
"ة المستخدمة\";\r\n            else if (_data.statusCode == 99937)\r\n                doc" +
"ument.getElementById(\"reason\").innerHTML = \"لقد تم رفض العملية من قبل البنك مصد" +
"ر البطاقة. برجاء التواصل مع البنك الخاص بكم\";\r\n            else if (_data.statusC" +
"ode == 99939)\r\n                document.getElementById(\"reason\").innerHTML = \"لق" +
"د تم رفض العملية من قبل البنك مصدر البطاقة. برجاء التواصل مع البنك الخاص بكم\";" +
"\r\n            else if (_data.statusCode == 99941)\r\n                document.getEleme" +
"ntById(\"reason\").innerHTML = \"تم الإبلاغ عن البطاقة المستخدمة على أنها مفقودة\";\r" +
"\n            else if (_data.statusCode == 99942)\r\n                document.getElemen" +
"tById(\"reason\").innerHTML = \"لا يمكن اتمام العملية بالبطافة المستخدمة . يرجى ا" +
"ستخدام بطاقة اخرى واعادة المحاولة\";\r\n            else if (_data.statusCode == 99943)\r" +
"\n                document.getElementById(\"reason\").innerHTML = \"تم الإبلاغ عن البط" +
"اقة المستخدمة على أنها مسروقة\";\r\n            else if (_data.statusCode == 99949)\r\n    " +
"            document.getElementById(\"reason\").innerHTML = \"رفض البنك المُصدر للم" +
"عاملة لأن البطاقة غير مسموح بها للمعاملات عبر الإنترنت\";\r\n            else if (_da" +
"ta.statusCode == 99951)\r\n                document.getElementById(\"reason\").innerH" +
"TML = \"رصيد البطاقة غير كاف لاتمام هذه العملية\";\r\n            else if (_data.statusCode" +
" == 99954)\r\n                document.getElementById(\"reason\").innerHTML = \"انتهت" +
" صلاحية البطاقة ولم تعد صالحة للاستخدام. الرجاء استخدام بطاقة أخرى\";\r\n            else" +
" if (_data.statusCode == 99955)\r\n                document.getElementById(\"reason" +
"\").innerHTML = \"تم رفض العملية لادخالك رقم سرى خطأ . برجاء المحاولة بعد التأكد من ال" +
"رقم السرى الصحيح\";\r\n            else if (_data.statusCode == 99956)\r\n               " +
" document.getElementById(\"reason\").innerHTML = \"تم رفض العملية حيث ان رقم البط" +
"اقة غير موجود. الرجاء محاولة بطاقة أخرى\";\r\n            else if (_data.statusCode == 99" +
"957)\r\n                document.getElementById(\"reason\").innerHTML = \"تم رفض العمل" +
"ية من قبل البنك مصدر البطاقة حيث ان الخدمة غير متاحة للبطاقة المستخدمة\";\r\n        " +
"    else if (_data.statusCode == 99958)\r\n                document.getElementById" +
"(\"reason\").innerHTML = \"يوجد مشكلة فى حساب التاجر عند اجراء عمليات الدفع\";\r\n       " +
"     else if (_data.statusCode == 99959)\r\n                document.getElementById" +
"(\"reason\").innerHTML = \"تم رفض المعاملة من قبل المُصدر لأنها تبدو احتيالية\";\r\n      " +
"      else if (_data.statusCode == 99961)\r\n                document.getElement" +
"ById(\"reason\").innerHTML = \"تم رفض المعاملة لأنها ستتجاوز حد بطاقة العميل\";\r\n     " +
"       else if (_data.statusCode == 99962)\r\n                document.getElementById" +
"(\"reason\").innerHTML = \"لا يمكن استخدام البطاقة فى هذه الدولة او المنطقة\";\r\n       " +
"     else if (_data.statusCode == 99963)\r\n                document.getElementById" +
"(\"reason\").innerHTML = \"تم رفض المعاملة لانها لم تتعدى تحققات الامان . برجاء الاتص" +
"ال بالبنك لحل المشكلة\";\r\n            else if (_data.statusCode == 99965)\r\n                " +
"document.getElementById(\"reason\").innerHTML = \"تم رفض المعاملة لأنها ستتجاوز حد" +
" بطاقة العميل المعتاد استخدامه\";\r\n            else if (_data.statusCode == 99967)\r\n " +
"               document.getElementById(\"reason\").innerHTML = \"تم رفض المعاملة من " +
"قبل البنك المصدر للاشتباه في أن البطاقة مزيفة\";\r\n            else if (_data.statusCo" +
"de == 99970)\r\n                document.getElementById(\"reason\").innerHTML = \"لقد " +
"تم رفض العملية من قبل البنك مصدر البطاقة. برجاء التواصل مع البنك الخاص بكم\";\r\n     " +
"       else if (_data.statusCode == 99971)\r\n                document.getElementById" +
"(\"reason\").innerHTML = \"لقد تم رفض العملية من قبل البنك مصدر البطاقة لانه لم يت" +
"م تغيير الرقم السرى. برجاء التواصل مع البنك الخاص بكم\";\r\n            else if (_data.st" +
"atusCode == 99975)\r\n                document.getElementById(\"reason\").innerHTML" +
" = \"تم رفض المعاملة حيث تم إدخال الرقم السرى بشكل خاطئ لأقصى عدد من المحاولات ال" +
"مسموح بها. برجاء التواصل مع البنك الخاص بكم\";\r\n            else if (_data.statusCode =" +
"= 99976)\r\n                document.getElementById(\"reason\").innerHTML = \"لا يمك" +
"ن اتمام هذه العملية. برجاء المحاولة مرة اخرى او استخدام بطاقة اخرى\";\r\n            e" +
"lse if (_data.statusCode == 99977)\r\n                document.getElementById(\"rea" +
"son\").innerHTML = \"لا يمكن اتمام هذه العملية. برجاء المحاولة مرة اخرى او استخدام ب" +
"طاقة اخرى\";\r\n            else if (_data.statusCode == 99978)\r\n                docum" +
"ent.getElementById(\"reason\").innerHTML = \"لا يمكن اتمام هذه العملية. برجاء المحاول" +
"ة مرة اخرى او استخدام بطاقة اخرى\";\r\n            else if (_data.statusCode == 99979)" +
"\r\n                document.getElementById(\"reason\").innerHTML = \"لا يمكن اتمام هذ" +
"ه العملية. برجاء المحاولة مرة اخرى او استخدام بطاقة اخرى\";\r\n            else if (_d" +
"ata.statusCode == 99980)\r\n                document.getElementById(\"reason\").inne" +
"rHTML = \"لا يمكن اتمام هذه العملية. برجاء المحاولة مرة اخرى او استخدام بطاقة اخرى\"" +
";\r\n            else if (_data.statusCode == 99981)\r\n                document.getElem" +
"entById(\"reason\").innerHTML = \"لا يمكن اتمام هذه العملية. برجاء المحاولة مرة اخر" +
"ى او استخدام بطاقة اخرى\";\r\n            else if (_data.statusCode == 99984)\r\n         " +
"       document.getElementById(\"reason\").innerHTML = \"لقد تعذر اتمام العملية من" +
" قبل البنك مصدر البطاقة. برجاء التواصل مع البنك الخاص بكم\";\r\n            else if (" +
"_data.statusCode == 99985)\r\n                document.getElementById(\"reason\")." +
"innerHTML = \"لقد فشلت العملية لمحاولة اتمامها بمبلغ غير مسموح به. برجاء المحاولة " +
"مرة اخرى بعد تعديل مبلغ العملية\";\r\n            else if (_data.statusCode == 99986)" +
"\r\n                document.getElementById(\"reason\").innerHTML = \"تعذر اتمام العملية" +
" نظرا لوجود خطأ تقنى من جانب البنك . برجاء المحاولة لاحقا\";\r\n            else if (_d" +
"ata.statusCode == 99987)\r\n                document.getElementById(\"reason\").inne" +
"rHTML = \"لا يمكن اتمام هذه العملية. برجاء المحاولة مرة اخرى او استخدام بطاقة اخرى" +
"\";\r\n            else if (_data.statusCode == 99988)\r\n                document.getEl" +
"ementById(\"reason\").innerHTML = \"تعذر اتمام العملية نظرا لوجود خطأ تقنى من جانب" +
" البنك . برجاء المحاولة لاحقا\";\r\n            else if (_data.statusCode == 99989)\r\n  " +
"              document.getElementById(\"reason\").innerHTML = \"تعذر اتمام العملي" +
"ة نظرا لوجود خطأ تقنى من جانب البنك . برجاء المحاولة لاحقا\";\r\n            else if (" +
"_data.statusCode == 99991)\r\n                document.getElementById(\"reason\").in" +
"nerHTML = \"تعذر الاتصال بالبنك مصدر البطاقة . برجاء المحاولة مرة اخرى\";\r\n           " +
" else if (_data.statusCode == 99992)\r\n                document.getElementById(\"rea" +
"son\").innerHTML = \"لا يمكن اتمام هذه العملية. برجاء المحاولة مرة اخرى\";\r\n            e" +
"lse if (_data.statusCode == 99994)\r\n                document.getElementById(\"reaso" +
"n\").innerHTML = \"تعذر اتمام العملية نظرا لوجود خطأ تقنى . برجاء المحاولة لاحقا\";\r\n   " +
"         else if (_data.statusCode == 99996)\r\n                document.getElementBy" +
"Id(\"reason\").innerHTML = \"تعذر اتمام العملية نظرا لوجود خطأ تقنى . برجاء المحاولة لاحقا" +
"\";\r\n            else if (_data.statusCode == 21010)\r\n                document.getEle" +
"mentById(\"reason\").innerHTML = \"المبلغ المدفوع يتعدى المبلغ المسموح به\";\r\n          " +
"  else if (_data.statusCode == 55006)\r\n                document.getElementById(\"" +
"reason\").innerHTML = \"تم إستخدام بطاقة أئتمان /مدين غير مصرح بها\";\r\n            else i" +
"f (_data.statusCode == 21004)\r\n                document.getElementById(\"reason\").in" +
"nerHTML = \"المبلغ المستخدم غير صالح لعملية الدفع\";\r\n            else\r\n                doc" +
"ument.getElementById(\"reason\").textContent = _data.statusDescription;\r\n        }\r\n\r\n  " +
"      function NavigateBack(_code) {\r\n\r\n            var data = { code: _code, de" +
"scription: \"navigate back\" };\r\n            window.location.replace(JSON.string" +
"ify(data));\r\n        }\r\n        function fromHtmlEntities(string) {\r\n          " +
"  return (string + \"\").replace(/&#\\d+;/gm, function (s) {\r\n                retur" +
"n String.fromCharCode(s.match(/\\d+/gm)[0]);\r\n            })\r\n        };\r\n        c" +
"heckout();\r\n    </script>\r\n\r\n</body>\r\n\r\n</html>\r\n\r\n\r\n");

        }
    }
}
#pragma warning restore 1591
