/*
 * Chooses the concrete attribute-value class when JSON is read. The object's "type" string is
 * compared, ignoring case, with the JsonEnum names of EFieldBaseType. An empty instance of the
 * matching class goes back to the JsonCreationConverter base.
 */
using Newtonsoft.Json.Linq;
using System;

namespace Garletor.MultiTerm.Core.JsonProcessor.Serialization
{
    internal class FieldValueConverter : JsonCreationConverter<ConceptModel.FieldValueBase>
    {
        protected override ConceptModel.FieldValueBase Create(Type objectType, JObject jObject)
        {
            // Checks run Text, CrossRef, Multimedia; for {"type":"crossRef"} the first compares
            // "text" and fails, and the second returns a CrossReferenceField.
            if (IsMatchingFieldValue(jObject, ConceptModel.EFieldBaseType.Text))
            {
                return new ConceptModel.TextField();
            } 

            if (IsMatchingFieldValue(jObject, ConceptModel.EFieldBaseType.CrossRef))
            {
                return new ConceptModel.CrossReferenceField();
            }

            if (IsMatchingFieldValue(jObject, ConceptModel.EFieldBaseType.Multimedia))
            {
                return new ConceptModel.MultimediaField();
            }

            throw new Exception("The provided field type is invalid");
        }

        private bool IsMatchingFieldValue(JObject jObject, ConceptModel.EFieldBaseType type)
        {
            var typeAsString = JsonEnumHelper.GetTranslationOrDefault(type);
            var value = GetFieldValue(jObject, typeAsString);

            return typeAsString.Equals(value, StringComparison.InvariantCultureIgnoreCase);
        }

        private string GetFieldValue(JObject jObject, string type)
        {
            // A missing key, or one holding an object or array, throws; as every check reads the
            // key again, this happens on the first check.
            var token = jObject["type"];

            if (token != null && !token.HasValues)
            {
                return token.Value<string>();
            }
                
            throw new Exception("The provided json object does not containt the mandatory field \"type\"");
        }
    }
}
