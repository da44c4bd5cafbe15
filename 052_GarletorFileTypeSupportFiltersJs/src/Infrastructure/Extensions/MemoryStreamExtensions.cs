/*
 * Appends text to a memory stream as UTF-8 bytes at the stream's current position, with no byte
 * order mark and no length prefix.
 */
using System.IO;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Json.Infrastructure.Extensions
{
    internal static class MemoryStreamExtensions
    {
        internal static void WriteString(this MemoryStream memoryStream, string text)
        {
            var data = Encoding.UTF8.GetBytes(text);
            memoryStream.Write(data, 0, data.Length);
        }
    }
}
