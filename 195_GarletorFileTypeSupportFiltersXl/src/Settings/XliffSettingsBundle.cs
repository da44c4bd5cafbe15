/*
 * Defines the option sets for XLIFF settings: how whitespace is handled, which text stands for a
 * tag, and the XLIFF state and state-qualifier values.
 */
namespace Garletor.FileTypeSupport.Filters.Xliff.Settings
{
    public enum WhitespaceHandling
    {
        AlwaysPreserve,
        Normalize,
        AlwaysNormalize
    }

    public enum TagTextType
    {
        Default,
        EquivText,
        TagContent
    }

    public enum XliffStateQualifier
    {
        /// <summary>
        /// Members spell the hyphenated XLIFF values with underscores, because hyphens are not
        /// allowed in C# identifiers.
        /// </summary>
        exact_match,
        fuzzy_match,
        leveraged_mt,
        leveraged_tm,
        mt_suggestion,
        rejected_grammar,
        rejected_inaccurate,
        rejected_length,
        rejected_spelling,
        tm_suggestion
    }

    public enum XliffStatus
    {
        final,
        needs_adaptation,
        needs_l10n,
        needs_review_adaptation,
        needs_review_l10n,
        needs_review_translation,
        needs_translation,
        /// <summary>
        /// The @ prefix lets the reserved word new serve as a member name.
        /// </summary>
        @new, 
        signed_off,
        translated 
    }
}
