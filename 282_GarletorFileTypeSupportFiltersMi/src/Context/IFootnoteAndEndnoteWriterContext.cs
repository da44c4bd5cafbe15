/*
 * Writer context for notes that reports whether paragraph units exist and sets the current one.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Writer.FileWriters;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context
{
    internal interface IFootnoteAndEndnoteWriterContext :
        IWriterContext
    {
        bool HasParagraphUnits();

        void SetCurrentParagraphUnit();
    }
}
