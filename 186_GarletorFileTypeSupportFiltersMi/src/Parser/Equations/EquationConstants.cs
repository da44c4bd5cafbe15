/*
 * Holds the element name, placeholder markup, name and metadata key used to recognise and carry
 * equation content.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Equations
{
	internal static class EquationConstants
	{
		public const string MathText = "a14:m";
		public const string EquationPlaceholder = "<equation/>";
		public const string Equation = "equation";
		public const string EquationContentMetaKey = "EquationContentMetaKey";
	}
}
