namespace Evvotix.Constant
{
    /// <summary>
    /// Ids of the drop-down pickers on the account settings page. The view model raises
    /// DropDownTapped with one of them and the page turns that picker's arrow.
    /// </summary>
    public static class SelahConstants
    {
        public const int CountryPickerID = 1;
        public const int ClassPickerID = 2;
        public const int GenderPickerID = 3;
        public const int GonernoratePickerID = 4;
    }
}
