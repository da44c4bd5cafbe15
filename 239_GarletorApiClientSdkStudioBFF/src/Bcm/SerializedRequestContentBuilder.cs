/*
 * Creates the serializer both transformers use for writing to streams: output without indentation,
 * and date-like strings kept as strings when read.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Bcm
{
    internal static class SerializedRequestContentBuilder
    {
        public static JsonSerializer CreateJsonSerializer()
        {
            return JsonSerializer.Create(new JsonSerializerSettings()
            {
                DateParseHandling = DateParseHandling.None,
                Formatting = Formatting.None
            });
        }
    }
}
