using System;
using System.IO;
using System.Text;
using System.IO.Compression;

namespace Garletor.ApiClientSdk.StudioBFF.Bcm
{
    /// <summary>
    /// Wire format is base64 of a 4-byte uncompressed length followed by the GZip bytes. Compress
    /// and Decompress must keep this layout in step.
    /// </summary>
    public class StringCompressor
    {
        /// <summary>
        /// Compresses a given string using GZip. The final result is base64 encoded.
        /// </summary>
        /// <param name="text">Text to be compressed.</param>
        /// <returns>Compressed base64 encoded string of the input string.</returns>
        public static string Compress(string text)
        {
            // Null and empty input both give an empty string, and Decompress maps an empty string
            // back to an empty string.
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            // The length prefix counts UTF-8 bytes, not characters. For example, "é" gives a
            // prefix of 2.
            var contentBuffer = Encoding.UTF8.GetBytes(text);
            var compressedStream = new MemoryStream();

            // leaveOpen is true, so disposing the GZip stream flushes its trailer without closing
            // the MemoryStream that is read below.
            using (var zs = new GZipStream(compressedStream, CompressionMode.Compress, true))
            {
                zs.Write(contentBuffer, 0, contentBuffer.Length);
            }

            // The stream has to be rewound before reading, or the read starts at the end and
            // returns no bytes.
            compressedStream.Position = 0;

            var compressedBuffer = new byte[compressedStream.Length];
            compressedStream.Read(compressedBuffer, 0, compressedBuffer.Length);

            // 4 bytes for storing the length of the uncompressed data at the start, since we'll need it when decompressing
            var zippedDataWithLength = new byte[compressedBuffer.Length + 4];
            Buffer.BlockCopy(compressedBuffer, 0, zippedDataWithLength, 4, compressedBuffer.Length);
            // BitConverter uses the machine's byte order, so both ends must share it. For example,
            // 300 bytes is stored as 2C 01 00 00 on little-endian machines.
            Buffer.BlockCopy(BitConverter.GetBytes(contentBuffer.Length), 0, zippedDataWithLength, 0, 4);
            return Convert.ToBase64String(zippedDataWithLength);
        }

        /// <summary>
        /// Decompresses a given base64 encoded and GZip compressed string using GZip.
        /// </summary>
        /// <param name="compressedText">Text that is compressed (encoded in base64).</param>
        /// <returns>Decompressed string.</returns>
        public static string Decompress(string compressedText)
        {
            if (string.IsNullOrEmpty(compressedText))
            {
                return string.Empty;
            }

            // Base64 that is not valid throws FormatException here.
            var zippedDataWithLength = Convert.FromBase64String(compressedText);

            using (var memoryStream = new MemoryStream())
            {
                // The first 4 bytes hold the uncompressed byte count and size the output buffer.
                // The rest of the data is the GZip payload.
                var dataLength = BitConverter.ToInt32(zippedDataWithLength, 0);
                memoryStream.Write(zippedDataWithLength, 4, zippedDataWithLength.Length - 4);

                var bufferWithData = new byte[dataLength];
                // The stream is rewound so that the GZip reader starts at the GZip header and not
                // at the end of the copied bytes.
                memoryStream.Position = 0;
                using (var gZipStream = new GZipStream(memoryStream, CompressionMode.Decompress))
                {
                    var offset = 0;
                    int read;
                    while (offset < bufferWithData.Length &&
                           (read = gZipStream.Read(bufferWithData, offset, bufferWithData.Length - offset)) > 0)
                    {
                        offset += read;
                    }
                }

                // Decoding uses UTF-8, which matches the encoding used in Compress.
                return Encoding.UTF8.GetString(bufferWithData);
            }
        }
    }
}
