using Garletor.FileTypeSupport.Filters.Json.Context;
using Newtonsoft.Json.Linq;

namespace Garletor.FileTypeSupport.Filters.Json.Writer
{
    /// <summary>
    /// Puts translated text into the JSON tree held by the writer context, at the path the value
    /// was read from.
    /// </summary>
    internal class JsonTokenUpdater
    {
        private readonly JsonWriterContext _jsonWriterContext;

        public JsonTokenUpdater(JsonWriterContext jsonWriterContext)
        {
            _jsonWriterContext = jsonWriterContext;
        }

        /// <summary>
        /// A path that matches nothing throws; the value found there becomes a string holding the
        /// content.
        /// </summary>
        public void UpdateJson(string jsonPath, string content)
        {
            var token = _jsonWriterContext.Json.SelectToken(jsonPath, true);
            if (token is JValue value)
            {
                value.Value = content;
            }
            else
            {
                token.Replace(content);
            }
        }
    }
}
