using System;
using System.IO;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Content embedded in a file that another file type is to process (e.g. HTML in a cell), as a stream.
    /// </summary>
    public class ProcessSubContentEventArgs : EventArgs
    {
        public ProcessSubContentEventArgs(string fileTypeDefinitionId, Stream subContentStream)
        {
            FileTypeDefinitionId = fileTypeDefinitionId;
            SubContentStream = subContentStream;
        }

        /// <summary>
        /// The file type definition that is to process the content.
        /// </summary>
        public string FileTypeDefinitionId { get; }

        public Stream SubContentStream { get; }
    }
}
