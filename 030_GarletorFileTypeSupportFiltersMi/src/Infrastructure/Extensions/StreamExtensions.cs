using System.IO;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions
{
    internal static class StreamExtensions
    {
        /// <summary>
        /// The bytes of the stream from its current position to its end.
        /// </summary>
        public static byte[] ToBytes(this Stream stream)
        {
            using (var memoryStream = new MemoryStream())
            {
                stream.CopyTo(memoryStream);
                return memoryStream.ToArray();
            }
        }
    }
}
