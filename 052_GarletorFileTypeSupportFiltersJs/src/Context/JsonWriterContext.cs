/*
 * Holds the JSON token tree to be written together with freshly created writer settings; Json
 * stays null until Initialize or the public setter assigns it.
 */
using Newtonsoft.Json.Linq;
using Garletor.FileTypeSupport.Filters.Json.Settings;

namespace Garletor.FileTypeSupport.Filters.Json.Context
{
    internal class JsonWriterContext
    {
        public JToken Json { get; set; }
        public WriterSettings WriterSettings { get; private set; }

        public JsonWriterContext()
        {
            WriterSettings = new WriterSettings();
        }

        public void Initialize(JToken jToken)
        {
            Json = jToken;
        }
    }
}
