using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels
{
    /// <summary>
    /// The recognizers a translation memory tokenizes with, sent by their names, several joined by
    /// ", " (the names the language processing rules carry in their recognizers).
    /// </summary>
    [Flags]
    [JsonConverter(typeof(StringEnumConverter))]
    public enum RecognizersOption
    {
        RecognizeNone = 0,
        RecognizeDates = 1,
        RecognizeTimes = 2,
        RecognizeNumbers = 4,
        RecognizeAcronyms = 8,
        RecognizeVariables = 16,
        RecognizeMeasurements = 32,
        RecognizeAlphaNumeric = 64,
        RecognizeAll = 127
    }
}
