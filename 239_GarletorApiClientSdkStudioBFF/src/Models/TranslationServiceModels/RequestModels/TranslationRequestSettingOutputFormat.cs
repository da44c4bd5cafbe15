using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>
    ///     Format to use for input and output contents.
    ///     <para>
    ///         <see cref="JsonBcm" />
    ///     </para>
    ///     BCM or JSON format of title and body of the sentence to be translated. Body can optionally be wrapped in a Markup with Intent of type
    ///     Source.
    ///     <para>
    ///         <see cref="Plain" />
    ///     </para>
    ///     Raw text.
    ///     <para>
    ///         <see cref="FragmentBcm" />
    ///     </para>
    ///     BCM JSON of title and fragment. Fragment can optionally be wrapped in a Markup with Intent of type Source.
    /// </summary>
    public enum TranslationRequestSettingOutputFormat
    {
        /// <summary>
        ///     <p>BCM or JSON format of title and body of the sentence to be translated. Body can optionally be wrapped in a Markup with Intent of type Source.</p>
        /// </summary>
        [EnumMember(Value = "json-bcm")] JsonBcm,

        /// <summary>
        ///     <p>Raw text.</p>
        /// </summary>
        [EnumMember(Value = "plain")] Plain,

        /// <summary>
        ///     <p>BCM JSON of title and fragment. Fragment can optionally be wrapped in a Markup with Intent of type Source.</p>
        /// </summary>
        [EnumMember(Value = "fragment-bcm")] FragmentBcm
    }
}
