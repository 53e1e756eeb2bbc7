/*
 * Holds icon glyphs as one-character strings, each a code point in the Unicode Private Use Area.
 * That area has no standard glyphs, so each shows as intended only in a font that maps that code
 * point.
 */
namespace Evvotix.Constant
{
    public static class SVGFonts
    {
        public const string EditIcon = "\ue901";
        public const string LockIcon = "\ue906";
        public const string BookClosed = "\ue90d";
        public const string BookOpened = "\ue90f";
        public const string CheckedIcon = "\ue939";
        public const string UnCheckedIcon = "\ue945";

        public const string CheckedRadio = "\uea54";
        public const string CheckedRadio2 = "\uea55";
        public const string UnCheckedRadio = "\uea56";

        public const string CheckedMark = "\uE91C";
        /// <summary>
        /// RadioUnCheked repeats UnCheckedRadio's code point, as uncheck does below, and
        /// RadioChecked repeats CheckedRadio's; these names give the same character.
        /// </summary>
        public const string RadioUnCheked = "\uea56";
        public const string RadioChecked = "\uea54";
        public const string RadioCheckedRight = "\ue941";
        public const string RadioCheckedWrong = "\ue940";

        public const string CheckboxChecked = "\uea52";
        public const string CheckboxDashed = "\ue980";
        public const string CheckboxUnchecked = "\uea53";

        public const string CheckedCircle = "\ue93e";
        public const string Viewed = "\ue985";

        public const string check = "\ue97c";
        public const string uncheck = "\uea56";


    }

}
