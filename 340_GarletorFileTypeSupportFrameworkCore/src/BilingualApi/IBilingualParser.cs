using System;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// Reads bilingual content from a file and hands it to its output.
    /// </summary>
    public interface IBilingualParser : IParser, IBilingualFileTypeComponent
    {
        IDocumentProperties DocumentProperties { get; set; }

        IBilingualContentHandler Output { get; set; }
    }
}
