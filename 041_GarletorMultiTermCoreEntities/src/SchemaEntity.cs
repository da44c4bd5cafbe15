/*
 * Keeps the schema XML, the index XML and an index-to-locale map as read-only values fixed at
 * construction. It also builds a private table that maps display type names, such as "Picklist" or
 * "Number", to schema type names, such as "enumeration" or "ui4".
 */
using System.Collections.Generic;

namespace Garletor.MultiTerm.Core.Entities {
    public class SchemaEntity {
        private readonly string _IndexXml;
        private readonly string _SchemaXml;
        private Dictionary<string, string> _TypeMap;
        private readonly Dictionary<string, string> _IndexLocaleMap;

        /// <summary>
        /// The map is stored by reference, so later changes the caller makes to it show through
        /// IndexLocaleMap.
        /// </summary>
        public SchemaEntity(string schemaXml, string indexXml, Dictionary<string, string> indices) {
            _IndexLocaleMap = indices;
            _IndexXml = indexXml;
            _SchemaXml = schemaXml;
            BuildTypeMap();
        }

        public string IndexXml {
            get {
                return _IndexXml;
            }
        }

        public string SchemaXml {
            get {
                return _SchemaXml;
            }
        }

        public Dictionary<string, string> IndexLocaleMap {
            get {
                return _IndexLocaleMap;
            }
        }

        /// <summary>
        /// Creates a fresh dictionary on each call. Dictionary.Add throws on a duplicate key, so
        /// each display name must appear only once.
        /// </summary>
        private void BuildTypeMap() {
            _TypeMap = new Dictionary<string, string>();
            _TypeMap.Add("No Value", "");
            _TypeMap.Add("Picklist", "enumeration");
            _TypeMap.Add("Indexes", "languages");
            _TypeMap.Add("Locales", "locales");
            _TypeMap.Add("Text", "string");
            _TypeMap.Add("Number", "ui4");
            _TypeMap.Add("Boolean", "boolean");
            _TypeMap.Add("Date", "date");
            _TypeMap.Add("Multimedia File", "file");
        }
    }
}
