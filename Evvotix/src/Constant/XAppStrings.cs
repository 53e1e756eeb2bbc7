namespace Evvotix.Constant
{
    /// <summary>
    /// Arabic captions of the account settings page (AccountSettingPage.xaml), read there through
    /// x:Static. Where Strings already has the same caption, that text is reused.
    /// </summary>
    public static class XAppStrings
    {
        public const string My_Profile = "الملف الشخصي";
        public const string Fullname = Strings.FullNamePlaceHolder;
        public const string Mobile_Number = Strings.MobileNumberPlaceHolder;
        public const string Date_Of_Birth = "تاريخ الميلاد";
        public const string Class = "الصف الدراسي";
        public const string Gonernorate = "المحافظة";
        public const string SaveChanges_BTN = "حفظ التغييرات";
        public const string ChangePassword = Strings.ChangePasswordText;
    }
}
