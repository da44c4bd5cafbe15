using System.IO;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Common
{
    /// <summary>
    /// Tells the MIME type of a file from its first bytes, not from its name: rich text ("{\rtf") is "text/richtext",
    /// other content without control characters "text/plain", anything else "application/octet-stream".
    /// </summary>
    public static class MimeDetector
    {
        private const int SampleSize = 256;

        public static string GetMimeFromFile(string filePath)
        {
            var sample = new byte[SampleSize];
            int length;
            using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                length = stream.Read(sample, 0, SampleSize);
            }

            var head = Encoding.ASCII.GetString(sample, 0, length);
            if (head.StartsWith("{\\rtf", System.StringComparison.Ordinal))
            {
                return "text/richtext";
            }
            for (var i = 0; i < length; i++)
            {
                if (sample[i] < 0x20 && sample[i] != '\t' && sample[i] != '\r' && sample[i] != '\n' && sample[i] != '\f')
                {
                    return "application/octet-stream";
                }
            }
            return "text/plain";
        }
    }
}
