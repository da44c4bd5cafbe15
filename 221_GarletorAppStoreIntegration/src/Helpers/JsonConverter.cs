/*
 * Implements IJsonConverter by passing both directions straight to Newtonsoft.Json's JsonConvert
 * with no settings argument. It adds no behaviour of its own.
 */
using Garletor.AppStoreIntegration.Helpers.Interface;

namespace Garletor.AppStoreIntegration.Helpers
{
    public class JsonConverter : IJsonConverter
    {
        public T DeserializeObject<T>(string toBeDeserialized)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(toBeDeserialized);
        }

        public string SerializeObject(object toBeSerialized)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(toBeSerialized);
        }
    }
}
