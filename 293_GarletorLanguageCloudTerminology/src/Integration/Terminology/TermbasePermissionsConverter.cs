/*
 * Reads a JSON array of permission names into TermbasePermission values. It is used only for
 * deserialization, and writing is turned off.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Garletor.LanguageCloud.TerminologyProvider.Integration.Sharing;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology;

public class TermbasePermissionsConverter:JsonConverter
{
    public override bool CanConvert(Type objectType)
    {
        return objectType == typeof(List<TermbasePermission>);
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
        var result=new List<TermbasePermission>();
        //return enum value from string value, convert string into enum
        if (reader.TokenType!=JsonToken.Null && reader.TokenType==JsonToken.StartArray)
        {
            var token=JToken.Load(reader);
            var permissions=token.ToObject<List<string>>();
            foreach (var permission in permissions)
            {
                // Names that do not parse as a TermbasePermission are dropped silently, so unknown
                // permissions from the service do not make deserialization fail.
                if (Enum.TryParse<TermbasePermission>(permission,out var ressult))
                {
                    result.Add(ressult);
                }
            }
        }

        return result;
    }

    /// <summary>
    /// With CanWrite false, the serializer uses its default handling when writing, so WriteJson is
    /// not reached.
    /// </summary>
    public override bool CanWrite=> false;

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        throw new NotSupportedException();
    }
}
