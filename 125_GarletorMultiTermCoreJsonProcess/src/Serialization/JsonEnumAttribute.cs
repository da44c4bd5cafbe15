/*
 * Marks an enum member with the string used for it in JSON; the name is fixed in the constructor
 * and read through JsonName.
 */
using System;

namespace Garletor.MultiTerm.Core.JsonProcessor.Serialization
{
    public class JsonEnumAttribute : Attribute
    {
        private string m_jsonName;

        public string JsonName
        {
            get { return m_jsonName; }
        }

        public JsonEnumAttribute(string jsonName)
        {
            m_jsonName = jsonName;
        }
    }
}
