/*
 * Text direction change: none, to the left, or to the right.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts
{
	internal enum TextDirectionChange
	{
		None,
		ToLeft,
		ToRight
	}
}
