/*
 * Declares an internal buffer contract that exposes a list of writer parts, a paragraph handler
 * and an operation that deletes redundant entries.
 */
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;
using Garletor.FileTypeSupport.Filters.Odf.Writer.FeatureHandlers;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Odf.Writer
{
    internal interface IWritingBuffer
    {
        List<WriterPart> Buffer { get; }
        ParagraphHandler ParagraphHandler { get; }
        void DeleteRedundant();
    }
}
