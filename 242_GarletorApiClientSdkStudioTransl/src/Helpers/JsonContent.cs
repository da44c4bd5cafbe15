/*
 * Turns any object into an HTTP request body: the constructor serializes it with Newtonsoft.Json
 * and wraps the text as UTF-8 content with the application/json media type.
 */
using Newtonsoft.Json;
using System.Net.Http;
using System.Text;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Helpers
{
    public class JsonContent<T> : StringContent
    {
        public JsonContent(T content, JsonSerializerSettings jsonSerializerSettings = null)
            : base(JsonConvert.SerializeObject(
                    content,
                    jsonSerializerSettings ?? DefaultSerializerSettings()),
                Encoding.UTF8,
                "application/json")
        {

        }

        /// <summary>
        /// Used when the caller passes null settings; a fresh instance is built on each call, so no
        /// caller shares or alters these defaults. Null properties are omitted and property names
        /// are camelCased.
        /// </summary>
        private static JsonSerializerSettings DefaultSerializerSettings()
        {
            return new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Include,
                DateParseHandling = DateParseHandling.None,
                ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver()
            };
            
        
        }
    }
}
