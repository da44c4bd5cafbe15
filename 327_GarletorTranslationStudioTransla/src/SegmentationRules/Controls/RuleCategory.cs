/*
 * Rule categories; None is -1 and the rest count from zero.
 */
namespace Garletor.TranslationStudio.TranslationMemoryManager.SegmentationRules.Controls {
	internal enum RuleCategory {
		None = -1,
		Anything = 0,
		Text = 1,
		Number = 2,
		Whitespace = 3,
		Space = 4
	}
}
