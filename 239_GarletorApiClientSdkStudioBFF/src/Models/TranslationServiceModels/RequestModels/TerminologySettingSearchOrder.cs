using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>
    ///     Generic search oredr for a Terminology provider.
    ///     <para>
    ///         <see cref="SEQUENTIAL" />
    ///     </para>
    ///     The Terminology providers are searched in sequential order, until the first
    ///     match found in a Terminology provider.
    ///     <para>
    ///         <see cref="PARALLEL" />
    ///     </para>
    ///     The Terminology providers are searched in parallel.
    ///     <para>
    ///         <see cref="HIERARCHICAL" />
    ///     </para>
    ///     The Terminology providers are searched hierarchically using 'hierarchicalSearchOrder'.
    /// </summary>
    public enum TerminologySettingSearchOrder
    {
        /// <summary>
        ///     <p>Parallel search.</p>
        /// </summary>
        [EnumMember(Value = "PARALLEL")] PARALLEL,

        /// <summary>
        ///     <p>Sequential search.</p>
        /// </summary>
        [EnumMember(Value = "SEQUENTIAL")] SEQUENTIAL,

        /// <summary>
        ///     <p>Hierachical search.</p>
        /// </summary>
        [EnumMember(Value = "HIERARCHICAL")] HIERARCHICAL
    }
}
