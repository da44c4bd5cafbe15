using System;
using System.IO;

namespace Garletor.Core.Bcm.BcmModel.PartialSerialization
{
    /// <summary>
    /// Makes partial serializers of serialized documents. The content is read from the stream at once: a document up to
    /// <see cref="FileSizeLimitInMBForInMemory"/> is kept in memory, a larger one in a temporary file.
    /// </summary>
    public class PartialBcmSerializerFactory
    {
        public int FileSizeLimitInMBForInMemory { get; set; } = 100;

        /// <summary>
        /// A serializer of the document in the stream. With <paramref name="validate"/> the content must hold a document
        /// with an id.
        /// </summary>
        public IPartialBcmSerializer CreateSerializer(Stream stream, bool validate)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }
            var content = PartialBcmContent.Read(stream, (long)FileSizeLimitInMBForInMemory * 1024 * 1024);
            try
            {
                return new PartialBcmSerializer(content, validate, FileSizeLimitInMBForInMemory);
            }
            catch
            {
                content.Dispose();
                throw;
            }
        }
    }
}
