/*
 * Names the dimensions used for document statistics and the string values for translation origin.
 */
namespace Garletor.TranslationStudio.LanguageCloud.Statistics
{
    public enum DocumentStatisticsDimensions
    {
        ConfirmationLevel,
        TranslationOrigin,
        Locked
    }

    /// <summary>
    /// Origins are string constants rather than an enum, and their spelling differs. document-match
    /// uses a hyphen while the others use camel case, such as tmExactMatch. Any comparison must
    /// therefore use each value exactly as written.
    /// </summary>
    public static class DocumentStatisticsTranslationOrigin
    {
        public const string Interactive = "interactive";
        public const string New = "new";
        public const string DocumentMatch = "document-match";
        public const string MachineTranslation = "machineTranslation";
        public const string TmContextMatch = "tmContextMatch";
        public const string TmExactMatch = "tmExactMatch";
        public const string TmFuzzyMatch = "tmFuzzyMatch";
        public const string  AutomatedTranslation = "automatedTranslation";
        public const string AdaptiveMachineTranslation = "adaptiveMachineTranslation";
        public const string NeuralMachineTranslation = "neuralMachineTranslation";
    }
}
