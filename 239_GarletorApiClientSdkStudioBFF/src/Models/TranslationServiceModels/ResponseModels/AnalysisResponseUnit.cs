using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.ResponseModels
{
    /// <summary>
    ///     The analysis granularity of the analysis such as document, text, paragraph, or segment.<br />
    ///     <br />
    /// </summary>
    public enum AnalysisResponseUnit
    {
        /// <summary>
        ///     <p>
        ///         The analysis granularity is at segment level.
        ///     </p>
        /// </summary>
        [EnumMember(Value = "SEGMENT")] SEGMENT,

        /// <summary>
        ///     <p>
        ///         The analysis granularity is at paragraph level.
        ///     </p>
        /// </summary>
        [EnumMember(Value = "PARAGRAPH")] PARAGRAPH,

        /// <summary>
        ///     <p>
        ///         The analysis granularity is at document level.
        ///     </p>
        /// </summary>
        [EnumMember(Value = "DOCUMENT")] DOCUMENT,

        /// <summary>
        ///     <p>
        ///         The analysis granularity is at text-level.
        ///     </p>
        /// </summary>
        [EnumMember(Value = "TEXT")] TEXT
    }
}
