/*
 * Whether alternate content holds an illustration or a symbol.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
	internal enum AlternateContentType
	{
		Illustration,

		Symbol
	}
}
