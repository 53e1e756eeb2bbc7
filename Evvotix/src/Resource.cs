namespace Evvotix
{
    /// <summary>
    /// Values that AccountSettingFormPage reads as Resource.Strings.X.
    /// </summary>
    public static class Resource
    {
        public static class Strings
        {
            /// <summary>
            /// The gender codes of the user's profile (GenderEnum: 1 is male). The page unboxes
            /// them as int.
            /// </summary>
            public const int AccountSettingFormPage_Male = 1;
            public const int AccountSettingFormPage_Female = 2;
        }
    }
}
