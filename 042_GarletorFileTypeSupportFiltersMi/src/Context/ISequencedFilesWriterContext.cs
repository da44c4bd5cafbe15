/*
 * Writer context over a sequence of paragraph units, tracking which file and which paragraph unit
 * are being processed.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    public interface ISequencedFilesWriterContext : IWriterContext
    {
        IEnumerable<IParagraphUnit> ParagraphUnits { get; }
        string CurrentProcessedFile { get; }

        /// <summary>
        /// The file set here is what CurrentProcessedFile reads back.
        /// </summary>
        void SetCurrentProcessedFile(string file);
        void SetCurrentProcessedParagraphUnit(IParagraphUnit paragraphUnit);
    }
}
