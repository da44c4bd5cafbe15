/*
 * Recognizer names; without a Flags attribute, a single Recognizers value holds one member.
 */
namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model
{
    public enum Recognizers
    {
        RecognizeDates,
        RecognizeTimes,
        RecognizeNumbers,
        RecognizeAcronyms,
        RecognizeVariables,
        RecognizeMeasurements,
        RecognizeAlphaNumeric
    }
}
