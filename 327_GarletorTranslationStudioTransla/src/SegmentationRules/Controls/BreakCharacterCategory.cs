/*
 * Categories of break characters; None is -1, so real categories start at zero.
 */
namespace Garletor.TranslationStudio.TranslationMemoryManager.SegmentationRules.Controls {
	internal enum BreakCharacterCategory {
		None = -1,
		FullStop = 0,
		ExclamationAndQuestionMark = 1,
		Colon = 2,
		SemiColon = 3,
		Tab = 4
	}
}
