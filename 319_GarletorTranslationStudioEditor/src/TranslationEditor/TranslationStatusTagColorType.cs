/*
 * Color slots per match status. Perfect, fuzzy, context, machine, autopropagation and rejected
 * match versions each have two colors and a text color.
 */
namespace Garletor.TranslationStudio.Editor.TranslationEditor;

internal enum TranslationStatusTagColorType
{
		Perfect1,
		Perfect2,
		Fuzzy1,
		Fuzzy2,
		Context1,
		Context2,
		Machine1,
		Machine2,
		Autopropagation1,
		Autopropagation2,
		PerfectText,
		FuzzyText,
		ContextText,
		MachineText,
		AutopropagationText,
		MatchRejectedVersion1,
		MatchRejectedVersion2,
		MatchRejectedVersionText
}
