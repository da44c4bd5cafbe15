/*
 * Lists where a segment translation came from, from interactive editing through memory matches and
 * machine translation, each with its EnumMember text. The default value 0 is Interactive, not
 * Unknown, so an unset field reads as Interactive.
 */
namespace Garletor.ApiClientSdk.StudioBFF.Models.BcmStatistics
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System.Runtime.Serialization;

    public enum TranslationOrigin
    {
        [EnumMember(Value = "interactive")]
        Interactive,
        [EnumMember(Value = "new")]
        New,
        /// <summary>
        /// The text is hyphenated, unlike the camel-case of its neighbours, and must be matched
        /// exactly.
        /// </summary>
        [EnumMember(Value = "document-match")]
        DocumentMatch,
        [EnumMember(Value = "machineTranslation")]
        MachineTranslation,
        [EnumMember(Value = "neuralMachineTranslation")]
        NeuralMachineTranslation,
        [EnumMember(Value = "repetition")]
        Repetition,
        [EnumMember(Value = "crossDocumentRepetition")]
        CrossDocumentRepetition,
        [EnumMember(Value = "perfectMatch")]
        PerfectMatch,
        [EnumMember(Value = "tmContextMatch")]
        TmContextMatch,
        [EnumMember(Value = "tmExactMatch")]
        TmExactMatch,
        [EnumMember(Value = "tmFuzzyMatch")]
        TmFuzzyMatch,
        [EnumMember(Value = "adaptiveMachineTranslation")]
        AdaptiveMachineTranslation,
        [EnumMember(Value = "automatedTranslation")]
        AutomatedTranslation,
        [EnumMember(Value = "unknown")]
        Unknown,
        /// <summary>
        /// These five are aliases: DocMatch is 2, MT 3, NeuralMt 4, AdaptiveMt 11 and
        /// AutoTranslation 12, the same values as the full names above.
        /// </summary>
        DocMatch = DocumentMatch,
        MT = MachineTranslation,
        NeuralMt = NeuralMachineTranslation,
        AdaptiveMt = AdaptiveMachineTranslation,
        AutoTranslation = AutomatedTranslation
    }
}
