/*
 * Math element names, start and end tag strings, the equation placeholder, and keys for equation
 * metadata.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
    internal static class EquationConstants
    {
        public const string OfficeMathParagraph = "m:oMathPara";
        public const string OfficeMath = "m:oMath";
        public const string MathRun = "m:r";
        /// <summary>
        /// Together these four strings wrap text as
        /// &lt;m:r&gt;&lt;m:t&gt;text&lt;/m:t&gt;&lt;/m:r&gt;, which matches MathRun and MathText.
        /// </summary>
        public const string MathRunStart = "<m:r>";
        public const string MathRunEnd = "</m:r>";
        public const string MathTextStart = "<m:t>";
        public const string MathTextEnd = "</m:t>";
        public const string MathText = "m:t";
        public const string EquationPlaceholder = "<equation/>"; //place holder when content is equation
        public const string Equation = "equation"; //tag display name
        public const string MathEquationKey = "MathEquation";
        public const string EquationTranslatedTextKey = "EquationTranslatedText";
        public const string RunPropertiesKey = "RunProperties";
        public const string IsInsideFileKey = "IsInsideFileKey";
        /// <summary>
        /// A format string with one slot: string.Format(EquationTextTag, "7") gives &lt;translText
        /// paragraphUnitId="7"/&gt;. Its element and attribute names match EquationTextTagName and
        /// ParagarphUnitIdAttribute.
        /// </summary>
        public const string EquationTextTag = "<translText paragraphUnitId=\"{0}\"/>";
        public const string EquationTextTagName = "translText";
        public const string ParagarphUnitIdAttribute = "paragraphUnitId";
        public const string MathRunProperties = "m:rPr";
    }
}
