/*
 * Four formatting cases for the writer. With no access modifier, the enum is internal.
 */
namespace Garletor.FileTypeSupport.Filters.Inx.Writer.FeatureHandlers
{
	enum FormattingMode
	{
		OriginalOnly,
		NoOriginal,
		OneOriginal,
		MixedOriginal
	}
}
