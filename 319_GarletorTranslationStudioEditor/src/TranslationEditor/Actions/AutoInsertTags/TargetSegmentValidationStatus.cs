/*
 * Result codes for checking a target segment: Valid, or one of four other states.
 */
namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.AutoInsertTags;

public enum TargetSegmentValidationStatus
{
		Valid,
		NoAlignableTm,
		SegmentEmpty,
		TargetCopiedFromSource,
		SegmentNotEditable
}
