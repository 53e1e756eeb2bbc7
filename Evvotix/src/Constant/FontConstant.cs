namespace Evvotix.Constant
{
    /// <summary>
    /// Font family names for controls that take a font in code or through x:Static.
    /// </summary>
    public static class FontConstant
    {
        /// <summary>
        /// The family of medium-sized body text: the same CairoFont that GlobalStyles gives every
        /// Label and the TTFFont resource holds.
        /// </summary>
        public const string MediumTxt_Font = "CairoFont";
    }
}
