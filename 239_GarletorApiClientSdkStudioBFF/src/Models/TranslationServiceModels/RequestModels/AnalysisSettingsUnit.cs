using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>
    ///     Describes the analysis granularity of the analysis such as document, text, paragraph, or segment.<br />
    /// </summary>
    public enum AnalysisSettingsUnit
    {
        /// <summary>
        ///     Analyze at segment level.
        /// </summary>
        [EnumMember(Value = "SEGMENT")] SEGMENT,

        /// <summary>
        ///     Analyze at paragraph level.
        /// </summary>
        [EnumMember(Value = "PARAGRAPH")] PARAGRAPH,

        /// <summary>
        ///     Analyze at document level.
        /// </summary>
        [EnumMember(Value = "DOCUMENT")] DOCUMENT,

        /// <summary>
        ///     Analyze all content altogether.
        /// </summary>
        [EnumMember(Value = "TEXT")] TEXT
    }
}
