using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Core
{
    /// <summary>
    ///     Wraps all deserializations in a try which gets the value UnknownValue on the enum model.
    ///     If the value that is being deserialized does not exist in the enum it will by default throw a exception
    ///     in the current Newtonsoft versions, which is is undesired to have a clean fallback,
    ///     Non breaking upgrades.
    /// </summary>
    public class TolerantEnumConverter : StringEnumConverter
    {
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            try
            {
                return base.ReadJson(reader, objectType, existingValue, serializer);
            }
            catch (JsonSerializationException ex)
            {
                // Literal Workaround from - https://github.com/JamesNK/Newtonsoft.Json/issues/1808#issuecomment-542556735
                //Try again if nullable and return Unknownvalue or just return Unknownvalue since we cannot fail or know if we are nullable since objectType actually returns the real type enum not nullable<evnumtype>
                try
                {
                    Type underlyingType = Nullable.GetUnderlyingType(objectType);
                    if (underlyingType != null)
                    {
                        return Enum.Parse(underlyingType, "UnknownValue");
                    }

                    return Enum.Parse(objectType, "UnknownValue");
                }
                catch (Exception)
                {
                    throw new JsonSerializationException("There was a conversion error, see the inner exception. Enum does not contain an UnknownValue value to fallback to.", ex);
                }
            }
        }
    }
}
