using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FilterExpressions
{
	/// <summary>
	/// What the filter expression dialog edits: the filter, over the fields of the memory it filters.
	/// </summary>
	public class FilterExpressionData
	{
		public FieldDefinitions Fields { get; set; }

		public FilterExpression FilterExpression { get; set; }
	}
}
