namespace Evvotix.Resources.Strings
{
    /// <summary>
    /// Messages of the FluentValidation validators (Validator/*Validator.cs), which import this
    /// class with "using static". Where the app already has the same message in Constant.Strings,
    /// that text is reused so both places stay the same.
    /// </summary>
    public static class AppResource
    {
        // Inside this namespace "Strings" names the namespace itself, hence Constant.Strings.
        public static string EmptyUserName => Constant.Strings.ValidationFullNameEmptyMessage;
        public static string FullNameMessage => "من فضلك قم بإدخال اسم مختلف عن البريد الإلكتروني";
        public static string EmptyEmail => Constant.Strings.ValidationEmailEmptyMessage;
        public static string EmailMessage => Constant.Strings.ValidationEmailWrongMessage;
        public static string EmptyPassword => Constant.Strings.ValidationPasswordEmptyMessage;
        public static string PasswordLong => Constant.Strings.ValidationPasswordMinimumMessage;
        public static string EmptyConfirmPassword => Constant.Strings.ValidationConfirmPasswordEmptyMessage;
        public static string PasswordNotEquale => Constant.Strings.ValidationWrongPasswordMatchingMessage;
        public static string UnAcceptPolicy => Constant.Strings.ValidationAcceptPolicyFalseMessage;
        public static string EmptySDY => Constant.Strings.ValidationStudyinYearNotEqualZeroMessage;
        public static string EmptyYOB => Constant.Strings.ValidationStudentYOBRequired;
        public static string EmptyGender => Constant.Strings.ValidationStudentGenderRequired;
        public static string MobNumEr => Constant.Strings.ValidationPhoneWrongMessage;
        public static string EmptyGov => Constant.Strings.ValidationStudentGovernorateRequired;
    }
}
