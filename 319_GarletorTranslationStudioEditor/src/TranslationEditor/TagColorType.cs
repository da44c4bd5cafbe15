/*
 * Color slots for document, file and internal tags. Each of the three kinds has two back colors, a
 * ghost color and a text color.
 */
namespace Garletor.TranslationStudio.Editor.TranslationEditor;

internal enum TagColorType
{
		DocumentTagBackColor1,
		DocumentTagBackColor2,
		DocumentTagGhostColor,
		DocumentTagTextColor,
		FileTagBackColor1,
		FileTagBackColor2,
		FileTagGhostColor,
		FileTagTextColor,
		InternalTagBackColor1,
		InternalTagBackColor2,
		InternalTagGhostColor,
		InternalTagTextColor,
}
