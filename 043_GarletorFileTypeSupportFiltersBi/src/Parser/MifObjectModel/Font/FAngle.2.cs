/*
 * Font angle values of the MIF font model; Regular is zero.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font
{
	internal enum FAngle
	{
		Regular,
		Italic,
		Oblique,
		Obliqued,
		Kursiv,
		Slanted
	}
}
