using System;
using System.Collections.Generic;
using System.IO;

namespace Garletor.Core.Bcm.BcmModel.PartialSerialization
{
    /// <summary>
    /// A serialized document whose files are read one at a time, so that a large document need not be held in memory whole.
    /// </summary>
    public interface IPartialBcmSerializer : IDisposable
    {
        /// <summary>
        /// The ids of the document's files, in order.
        /// </summary>
        IReadOnlyList<string> GetFileIds();

        /// <summary>
        /// Reads and updates the file with the id; changes made through it are kept by this serializer.
        /// </summary>
        IPartialFileSerializer GetFileSerializer(string fileId);

        /// <summary>
        /// A serializer of a copy of the document as it now stands.
        /// </summary>
        IPartialBcmSerializer Clone();

        /// <summary>
        /// Writes the document, with the changes made, as JSON; the stream is left open.
        /// </summary>
        void SaveAsJson(Stream stream);

        /// <summary>
        /// Writes the document, with the changes made, as JSON.
        /// </summary>
        void SaveAsJson(TextWriter writer);
    }
}
