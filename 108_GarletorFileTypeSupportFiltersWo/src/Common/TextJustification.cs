/*
 * Internal enum of three alignments; LeftAlign is 0, so default(TextJustification) is LeftAlign.
 */
namespace Garletor.FileTypeSupport.Filters.Word.Common
{
    enum TextJustification
    {
        LeftAlign,
        RightAlign,
        CenterAlign
    }
}
