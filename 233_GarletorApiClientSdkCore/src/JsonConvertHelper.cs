using System;
using System.IO;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.Core.Exceptions;

namespace Garletor.ApiClientSdk.Core
{
    public class JsonConvertHelper
    {
        /// <summary>
        /// Try to deserialize a string to the given type in T and bubbles up a enriched <see cref="ModelDeserializationException"/>
        /// in case of a error.
        /// </summary>
        /// <typeparam name="T">The target type</typeparam>
        /// <param name="result">The json string to deserialize to object</param>
        /// <returns>The deserialized object or throws a <see cref="ModelDeserializationException"/> in case of error</returns>
        public static T TryDeserializeObject<T>(string result)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(result);
            }
            catch (Exception ex)
            {
                throw new ModelDeserializationException(typeof(T).Name, result, ex);
            }
        }

        /// <summary>
        /// Uses default serializer settings, not the RestClient settings. Closing the readers also
        /// closes the stream passed in.
        /// </summary>
        public static T TryDeserializeObjectStream<T>(Stream stream)
        {            
            if (stream == null || !stream.CanRead)
            {
                throw new ArgumentException("Invalid stream provided for deserialization.", nameof(stream));
            }

            StreamReader streamReader = null;
            JsonTextReader jsonReader = null;

            try
            {
                streamReader = new StreamReader(stream);
                jsonReader = new JsonTextReader(streamReader);

                return JsonSerializer.Create().Deserialize<T>(jsonReader);
            }
            catch (JsonReaderException ex)
            {
                throw new ModelDeserializationException(typeof(T).Name, "Invalid JSON format.", ex);
            }
            catch (Exception ex)
            {
                // Stream.Length throws on streams that do not support seeking, which would replace
                // this exception.
                throw new ModelDeserializationException(
                    typeof(T).Name,
                    stream.CanSeek ? $"Stream Length: {stream.Length} bytes" : "Stream Length: unknown",
                    ex);
            }
            finally
            {
                // Ensure resources are cleaned up properly
                jsonReader?.Close();
                streamReader?.Close();
            }
        }

    }
}
