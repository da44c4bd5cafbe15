/*
 * Labels the writing systems the search recognizes; the label selects normalization, scoring
 * formula and threshold.
 */
namespace OpenAI.TerminologyScoreCalculator.Models
{
    public enum ScriptType
    {
        Latin,
        CJK,
        Arabic,
        Hebrew,
        Indic,
        Cyrillic,
        Greek,
        Thai,
        Georgian,
        Armenian,
        Khmer,
        Myanmar
    }
}
