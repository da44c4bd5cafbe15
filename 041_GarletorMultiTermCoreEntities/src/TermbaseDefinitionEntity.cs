/*
 * Holds a termbase definition: its definition XML, schema, descriptive fields and indexes, plus
 * case-sensitivity and non-alpha flags and an entry-classes JSON string. Fields, indexes, XML and
 * schema are fixed at construction, while the JSON is supplied later through SetEntryClassesJSON.
 * GetLanguagesXml and GetLanguagesReadWriteXml both read Indices and render it as XML, in two
 * different element shapes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Garletor.MultiTerm.Core.Utilities;

namespace Garletor.MultiTerm.Core.Entities {
    public class TermbaseDefinitionEntity {
        private readonly string _DefinitionXml;
        private readonly SchemaEntity _Schema;
        /// <summary>
        /// The constructor replaces these initial values with its arguments, so Fields and Indices
        /// hold whatever the caller passed, including null.
        /// </summary>
        private readonly DefinitionFieldsEntity _Fields = new DefinitionFieldsEntity();
        private readonly List<DefinitionIndexEntity> _Indexes = new List<DefinitionIndexEntity>();
        private string _EntryClassesJSON;

        public TermbaseDefinitionEntity(string definitionXml, SchemaEntity schema, DefinitionFieldsEntity descriptiveFields,
                                        List<DefinitionIndexEntity> indices) {
            _Fields = descriptiveFields;
            _Indexes = indices;
            _Schema = schema;
            _DefinitionXml = definitionXml;
        }

        /// <summary>
        /// Uses an empty definition XML string and no schema.
        /// </summary>
        public TermbaseDefinitionEntity(DefinitionFieldsEntity descriptiveFields, List<DefinitionIndexEntity> indices)
            : this("", null, descriptiveFields, indices) {
        }

        public List<DefinitionIndexEntity> Indices {
            get {
                return _Indexes;
            }
        }

        public DefinitionFieldsEntity Fields {
            get {
                return _Fields;
            }
        }

        public string DefinitionXml {
            get {
                return _DefinitionXml;
            }
        }

        public SchemaEntity Schema {
            get {
                return _Schema;
            }
        }

        public bool CaseSensitive {
            get;
            set;
        }

        public bool IgnoreNonAlpha {
            get;
            set;
        }

        public string EntryClassesJSON {
            get {
                return _EntryClassesJSON;
            }
        }

        /// <summary>
        /// EntryClassesJSON stays null until this is called.
        /// </summary>
        public void SetEntryClassesJSON(string entryClassesJSON) {
            _EntryClassesJSON = entryClassesJSON;
        }

        /// <summary>
        /// Emits one ListValue per index, in Indices order. The expression TargetOnly ?? false is
        /// evaluated before the conditional, so true gives "1" and both null and false give "0".
        /// For example, an index labelled French with locale fr-FR and no TargetOnly gives
        /// &lt;ListValue locale="fr-FR"
        /// targetOnly="0"&gt;&lt;TextChild&gt;French&lt;/TextChild&gt;&lt;/ListValue&gt;.
        /// </summary>
        public string GetLanguagesXml() {
            var languages = new XElement("List",
                                         from index in Indices
                                         select
                                             new XElement("ListValue", new XAttribute("locale", index.Locale),
                                                          new XAttribute("targetOnly",
                                                                         index.TargetOnly ?? false ? "1" : "0"),
                                                          new XElement("TextChild", index.Label)));
            return languages.ToString();
        }

        /// <summary>
        /// Keeps only indexes whose label appears in languagesFilter by exact match, in Indices
        /// order. The bidi value is worked out from the locale's script direction rather than read
        /// from IsBidirectional. A null filter makes Array.IndexOf throw ArgumentNullException.
        /// </summary>
        public string GetLanguagesReadWriteXml(string[] languagesFilter) {
            var languages = new XElement("indexes",
                                         from index in Indices
                                         where Array.IndexOf(languagesFilter, index.Label) != -1
                                         select
                                             new XElement("index", new XAttribute("bidi", IsBidiLanguage(index.Locale) ? "true" : "false"),
                                                          new XAttribute("targetOnly", index.TargetOnly ?? false ? "1" : "0"),
                                                          new XElement("name", new XAttribute("locale", index.Locale), index.Label)));
            return languages.ToString();
        }

        private static bool IsBidiLanguage(string locale) {
            return CultureUtilities.IsRightToLeft(locale);
        }
    }
}
