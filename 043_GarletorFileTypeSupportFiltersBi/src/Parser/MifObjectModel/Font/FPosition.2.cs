/*
 * Vertical font position: normal, superscript or subscript, with FNormal as default.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font
{
	internal enum FPosition
	{
		FNormal,
		FSuperscript,
		FSubscript
	}
}
