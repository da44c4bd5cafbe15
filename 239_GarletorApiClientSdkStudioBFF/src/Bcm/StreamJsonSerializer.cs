using System.IO;
using System.IO.Compression;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Bcm
{
    /// <summary>
    /// Reads a whole response body as text and turns it into an object of the requested type,
    /// optionally decompressing the text first.
    /// </summary>
    internal static class StreamJsonSerializer
    {
        /// <summary>
        ///     Deserializes BCM JSON from <paramref name="stream" />.
        /// </summary>
        /// <typeparam name="T">
        ///     Type of the object to deserialize. For now this is either <b>BcmDocument</b> or <b>BcmXliff</b>.
        /// </typeparam>
        /// <param name="stream">
        ///     The stream to deserialize JSON content from. This method does not close the stream when it is
        ///     done.
        /// </param>
        /// <param name="decompress">Determines whether to decompress the received data before.</param>
        public static T DeserializeStream<T>(Stream stream, bool decompress = false, bool leaveStreamOpen = false)
        {
            // The whole payload is held in memory as a string, because decompression works on the
            // complete text and not on a stream.
            string payload;
            using (var reader = new StreamReader(stream, System.Text.Encoding.UTF8, true, 1024, leaveStreamOpen))
            {
                payload = reader.ReadToEnd();
            }

            // Compressed payloads are base64 text in the StringCompressor layout, so decompression
            // has to run before the JSON parse.
            if (decompress)
            {
                payload = StringCompressor.Decompress(payload);
            }

            // DateParseHandling.None keeps date-like values as raw strings, so their original text
            // is kept and not reformatted through DateTime.
            return JsonConvert.DeserializeObject<T>(payload, new JsonSerializerSettings
            {
                DateParseHandling = DateParseHandling.None
            });
        }
    }
}
