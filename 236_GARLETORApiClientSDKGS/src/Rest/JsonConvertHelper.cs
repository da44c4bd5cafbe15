/*
 * Central JSON deserialization for API responses. It shares one settings object and wraps any
 * failure in a ModelDeserializationException.
 */
using System;
using Newtonsoft.Json;
using GARLETOR.ApiClientSDK.GS.Exceptions;
using Garletor.Core.Bcm.BcmModel.Serialization;

namespace GARLETOR.ApiClientSDK.GS.Rest
{
    internal static class JsonConvertHelper
    {
        private const int MaxDepth = 200;
        private static JsonSerializerSettings _serializerSettings;

        public static JsonSerializerSettings SerializerSettings
        {
            get
            {
                // Settings are built on first access and then reused. Date strings are left
                // unparsed, and nesting is capped at 200 levels.
                if (_serializerSettings == null)
                {
                    _serializerSettings = BcmSerializerSetup.RequiredOptOutNewtonsoftSettings;
                    _serializerSettings.DateParseHandling = DateParseHandling.None;
                    _serializerSettings.MaxDepth = MaxDepth;
                }
                return _serializerSettings;
            }
        }
        public static T TryDeserializeObject<T>(string result)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(result, SerializerSettings);
            }
            catch (Exception ex) 
            {
                // The exception carries the target type name and the raw response text, so a bad
                // payload can be inspected.
                throw new ModelDeserializationException(typeof(T).Name, result, ex);
            }
        }
    }
}
