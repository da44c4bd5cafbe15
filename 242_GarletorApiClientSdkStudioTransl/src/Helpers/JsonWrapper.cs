/*
 * Deserializes response text into a model with the Bcm Newtonsoft settings plus a nesting-depth
 * cap, and reports any failure as ModelDeserializationException carrying the target type name and
 * the raw text.
 */
using Newtonsoft.Json;
using Garletor.ApiClientSdk.Core.Exceptions;
using Garletor.Core.Bcm.BcmModel.Serialization;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Helpers
{
    internal class JsonWrapper
    {
        public static T TryDeserializeObject<T>(string result)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(result, GetDeserializeSettings());
            }
            catch (System.Exception ex)
            {
                // Every exception, such as JSON nested deeper than 200 levels, is rethrown as this
                // type, with the original exception passed along.
                throw new ModelDeserializationException(typeof(T).Name, result, ex);
            }
        }

        private static JsonSerializerSettings GetDeserializeSettings()
        {
            var settings = BcmSerializerSetup.RequiredOptOutNewtonsoftSettings;
            settings.MaxDepth = Constants.BcmMaxDeptJsonSerialisationSetting;
            return settings;
        }
    }
}
