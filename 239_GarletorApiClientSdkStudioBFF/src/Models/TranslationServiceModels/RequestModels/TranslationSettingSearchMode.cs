using System.Runtime.Serialization;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.RequestModels
{
    /// <summary>
    ///     <c>mode</c> which can have the values<c>ExactSearch</c>,<c>NormalSearch</c> or<c>FullSearch</c>.
    ///     <para>
    ///         <c>ExactSearch --</c>searches with a 0% threshold. Only
    ///         exact matches will be returned, but these matches are those
    ///         that do not contain any additional characters, nor any differences in the placeholders.
    ///         Furthermore, the system applies a built-in
    ///         tokenization. For example, if you search for 'a b' with a 0%
    ///         threshold, the translation for 'a b c' will also be
    ///         exact match.
    ///     </para>
    ///     <para>
    ///         <c>NormalSearch --</c>searches with a custom threshold. Matches will be returned based on what is
    ///         defined as the<c>fuzzyPenalties</c>.<c>minimumScore</c> value. Please note that
    ///         neither built-in Punctuation Penalty nor any tokenization is applied here.
    ///     </para>
    ///     <para>
    ///         <c>FullSearch --</c>searches with a generous threshold. Suitable for post-editing and for
    ///         retrieving old translations in order to reuse them. When something has already
    ///         been translated before, but each individual word of the sentences does not match
    ///         close enough to the new translatable, the Studio will find the translation
    ///         of lower score. Please note that this mode also does not use tokenization.
    ///     </para>
    /// </summary>
    public enum TranslationSettingSearchMode
    {
        /// <summary>
        ///     <p>
        ///         <c>ExactSearch --</c>searches with a 0% threshold. Only exact matches will be returned, but these matches are
        ///         those that do not contain any additional characters, nor any differences in the placeholders. Furthermore, the system
        ///         applies a built-in tokenization. For example, if you search for 'a b' with a 0% threshold, the translation for 'a b c' will
        ///         also be exact match.
        ///     </p>
        /// </summary>
        [EnumMember(Value = "ExactSearch")] ExactSearch,

        /// <summary>
        ///     <p>
        ///         <c>NormalSearch --</c>searches with a custom threshold. Matches will be returned based on what is defined as
        ///         the<c>fuzzyPenalties</c>.<c>minimumScore</c> value. Please note that neither built-in Punctuation Penalty nor any tokenization is
        ///         applied here.</p>
        /// </summary>
        [EnumMember(Value = "NormalSearch")] NormalSearch,

        /// <summary>
        ///     <p>
        ///         <c>FullSearch --</c>searches with a generous threshold. Suitable for post-editing and for retrieving old
        ///         translations in order to reuse them. When something has already been translated before, but each individual word of the
        ///         sentences does not match close enough to the new translatable, the Studio will find the translation of lower score. Please
        ///         note that this mode also does not use tokenization.
        ///     </p>
        /// </summary>
        [EnumMember(Value = "FullSearch")] FullSearch
    }
}
