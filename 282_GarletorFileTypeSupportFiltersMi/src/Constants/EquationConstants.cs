/*
 * Holds the Office Math element names, the self-closing equation placeholder tag and its name, and
 * the metadata key for equations.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants
{
    internal class EquationConstants
    {
        public const string OfficeMathParagraph = "m:oMathPara";
        public const string OfficeMath = "m:oMath";
        public const string MathRun = "m:r";
        public const string EquationPlaceholder = "<equation/>";
        public const string Equation = "equation";
        public const string MathEquationKey = "MathEquation";
    }
}
