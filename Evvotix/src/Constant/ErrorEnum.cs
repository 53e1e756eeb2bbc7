/*
 * Gives each numeric error code a member whose Description attribute holds its message text, all
 * in Arabic except ErrorCode10020, which is in English. Codes are -1, 0, and a 10001–10051 range
 * with gaps. An integer outside the listed values can still be cast to this enum, but it then has
 * no member name and no Description.
 */
using System;
using System.ComponentModel;

namespace Evvotix.Constant
{
    public enum ErrorEnum
    {
        [Description("فشل بالاتصال بالانترنت")]
        ErrorCodeNegative = -1,
        [Description("تم بنجاح")]
        ErrorCode0 = 0,
        /// <summary>
        /// NoError takes the value of ErrorCode0, so both names share 0 and carry the same
        /// Description; comparing either one against a 0 code gives the same result.
        /// </summary>
        [Description("تم بنجاح")]
        NoError = ErrorCode0,
        [Description("لا يمكنك الوصول للسيرفر الخاص بنا")]
        ErrorCode10001 =10001,
        [Description("معلمة مفقودة أو غير صالحة")]
        ErrorCode10002 = 10002,
        /// <summary>
        /// This Description starts with a space character, which is kept as part of the string.
        /// </summary>
        [Description(" موجود بالفعل")]
        ErrorCode10003 = 10003,
        [Description("السنة الدراسية غير موجودة")]
        ErrorCode10004 = 10004,
        [Description("رقم موبايل غير صالح")]
        ErrorCode10005 = 10005,
        [Description( "غير صحيح")]
        ErrorCode10006 = 10006,
        [Description("رقم الاختبار غير موجود")]
        ErrorCode10007 = 10007, 
        [Description( "المادة غير موجودة")]
        ErrorCode10008 = 10008,
        [Description("البريد الإلكتروني غير موجود")]
        ErrorCode10009 = 10009,
        [Description("غير مصرح له بالتابعة")]
        ErrorCode10012 = 10012,
        [Description("سجل خروجك أولا")]
        ErrorCode10013 = 10013,
        [Description("الصورة غير متاحة")]
        ErrorCode10014 = 10014,
        [Description("البريد الإلكتروني موجود من قبل")]
        ErrorCode10015 = 10015,
        [Description("تم إرسال الدعوة من قبل")]
        ErrorCode10016 = 10016,
        [Description("غير متاح")]
        ErrorCode10017 = 10017,
        [Description("تم تسجيل بيانات الفيس بوك من قبل")]
        ErrorCode10018 = 10018,
        [Description("تم تسجيل بيانات الجوجل من قبل")]
        ErrorCode10019 = 10019,
        [Description("This invitation Type is not existed")]
        ErrorCode10020 = 10020,
        [Description("تم التسجيل بهذا الرقم من قبل")]
        ErrorCode10021 = 10021,
        [Description("لم يتم حذف المادة")]
        ErrorCode10022 = 10022,
        [Description("تم تسجيل بيانات الاوفيس 365 من قبل")]
        ErrorCode10023 = 10023,
        /// <summary>
        /// Numbering jumps here from 10023 to 10030, and later to 10040, 10042 and 10050; values in
        /// those gaps, such as 10024, have no member.
        /// </summary>
        [Description("الفصل غير موجود")]
        ErrorCode10030 = 10030,
        [Description("الفصل موجود بالفعل")]
        ErrorCode10031 = 10031,
        [Description("لا يوجد إمتحانات في هذه المادة")]
        ErrorCode10032 = 10032,
        [Description("لا يوجد فصل")]
        ErrorCode10033 = 10033,
        [Description("تم استنفاذ عدد الرسائل اليومية ... تحقق من الرسائل المرسلة")]
        ErrorCode10040 = 10040,
        [Description("لا يوجد فصول دراسية لهذا المدرس")]
        ErrorCode10042 = 10042,
        [Description("هذا البرموكود غير صالح للإسنخدام")]
        ErrorCode10050 = 10050,
        [Description("تم تسجيل بيانات أوفيس من قبل")]
        ErrorCode10051 = 10051
    }
}
