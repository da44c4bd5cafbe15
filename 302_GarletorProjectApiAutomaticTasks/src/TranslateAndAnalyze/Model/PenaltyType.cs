/*
 * Kinds of translation penalty; MemoryTagsDeleted, as the first member, is the default zero value.
 */
namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model
{
    public enum PenaltyType
    {
        MemoryTagsDeleted,
        TagMismatch,
        MultipleTranslations,
        AutoLocalization,
        TextReplacement,
        Alignment,
        CharacterWidthDifference
    }
}
