/*
 * Names and values shared by the data validation routes: element and attribute names from the
 * sheet markup, the type and operator values they compare against, metadata keys, short context
 * codes for the four text fields, and length caps for titles and bodies.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Validation.PreRead
{
	class DataValidationConstants
	{
		public const string DataValidationTag = "dataValidation";
		public const string DataValidationContainer = "dataValidations";
		public const string ListType = "list";
		public const string TypeAttribute = "type";
		public const string FormulaOne = "formula1";
		public const string ReferenceSequenceAttribute = "sqref";
		public const string DataValidationReferenceMetadataKey = "DataValidationReference";
		public const string DataValidationSheetRelativePathMetadataKey = "DataValidationSheetRelativePathMetadataKey";
		public const string ErrorTitleAttribute = "errorTitle";
		public const string ErrorAttribute = "error";
		public const string PromptTitleAttribute = "promptTitle";
		public const string PromptAttribute = "prompt";
		public const string Operator = "operator";
		public const string TextLengthType = "textLength";
		public const string GreaterThanOrEqualOperator = "greaterThanOrEqual";
		public const string GreaterThanOperator = "greaterThan";
		public const string LessThanOrEqualOperator = "lessThanOrEqual";
		public const string LessThanOperator = "lessThan";
		/// <summary>
		/// One code for each text, in order: error title, error body, prompt title, prompt body.
		/// </summary>
		public const string ErrorTitleContextCode = "DET";
		public const string ErrorBodyContextCode = "DEB";
		public const string PromptTitleContextCode = "DPT";
		public const string PromptBodyContextCode = "DPB";
		/// <summary>
		/// Caps for title and body text lengths.
		/// </summary>
		public const int TitleMaxLength = 32;
		public const int BodyMaxLength = 255;
	}
}
