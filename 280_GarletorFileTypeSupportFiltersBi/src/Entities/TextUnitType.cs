/*
 * Names the three kinds of text unit: plain text, special symbols and inline tags.
 */
namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Entities
{
    public enum TextUnitType
    {
        Text,
        SpecialSymbol,
        InlineTag
    }
}
