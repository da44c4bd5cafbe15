/*
 * Writes bilingual content back to XLIFF: Initialize receives the list of XLIFF files,
 * WriteFileComments takes file-level comment properties, and WriteContent writes one paragraph
 * unit into a given document.
 */
using System.Collections.Generic;
using Localization.Xliff.OM.Core;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
    internal interface IWriterService
    {
        void Initialize(IList<File> files);

        void WriteFileComments(ICommentProperties commentProperties);

        void WriteContent(IParagraphUnit paragraphUnit, XliffDocument xliffDocument);
    }
}
