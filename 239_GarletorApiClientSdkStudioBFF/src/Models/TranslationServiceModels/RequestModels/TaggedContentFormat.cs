using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>
    ///     Flags for content formats.
    ///     <para>
    ///         <c>BCM or JSON format of title and body of the sentence to be translated.<br />Body can optionally be
    ///             wrapped in a Markup with Intent of type Source.</c>
    ///     </para>
    ///     <para>
    ///         <c>plain</c>
    ///     </para>
    ///     <para>
    ///         <c> Raw text.</c>
    ///     </para>
    ///     <para>
    ///         <c>fragment-bcm</c>
    ///     </para>
    ///     <para>
    ///         <c>BCM JSON of title and fragment. Fragment can optionally be wrapped in a Markup with Intent of type
    ///             Source.</c>
    ///     </para>
    /// </summary>
    public enum TaggedContentFormat
    {
        /// <summary>
        ///     <p>
        ///         <c>BCM or JSON format of title and body of the sentence to be translated.<br />Body can optionally be
        ///             wrapped in a Markup with Intent of type Source.</c>
        ///     </p>
        /// </summary>
        [EnumMember(Value = "json-bcm")] JsonBcm,

        /// <summary>
        ///     <p>
        ///         <c>Raw text.</c>
        ///     </p>
        /// </summary>
        [EnumMember(Value = "plain")] Plain,

        /// <summary>
        ///     <p>
        ///         <c>BCM JSON of title and fragment. Fragment can optionally be wrapped in a Markup with Intent of type
        ///             Source.</c>
        ///     </p>
        /// </summary>
        [EnumMember(Value = "fragment-bcm")] FragmentBcm
    }
}
