using System.Collections.Generic;

namespace Garletor.MultiTerm.Tools.GlossaryPlugin.Core
{
    /// <summary>
    /// A field of a termbase definition: a language (an index) or a descriptive field at entry, index or term level,
    /// with the content it holds (picklist fields with their values). An ignored field is left out of the definition.
    /// </summary>
    public class FieldDefinition
    {
        public enum tFieldType
        {
            Unknown,
            Language,
            EntryField,
            IndexField,
            TermField
        }

        public enum tFieldContent
        {
            Unknown,
            Text,
            Bool,
            Date,
            Media,
            Number,
            Picklist,
            Language
        }

        /// <summary>
        /// A language field holds a language; any other field starts as text.
        /// </summary>
        public FieldDefinition(string name, tFieldType fieldType)
        {
            Name = name;
            FieldType = fieldType;
            FieldContent = fieldType == tFieldType.Language ? tFieldContent.Language : tFieldContent.Text;
        }

        public string Name { get; set; }

        public tFieldType FieldType { get; set; }

        public tFieldContent FieldContent { get; set; }

        public List<string> PicklistValues { get; } = new List<string>();

        public bool Ignore { get; set; }

        /// <summary>
        /// The language's code and name, for a language field; null for the others.
        /// </summary>
        public string LanguageCode { get; set; }

        public string LanguageName { get; set; }
    }
}
