using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Garletor.FileTypeSupport.Filters.Idml
{
    /// <summary>
    /// The rules that give the paragraphs of a paragraph style a context type of their own (a heading style the
    /// heading context, ...), kept in the settings as a JSON array of the rules.
    /// </summary>
    public class ParagraphStyleMappings
    {
        public ParagraphStyleMappings()
        {
            Rules = new List<ParagraphStyleMappingRule>();
        }

        public List<ParagraphStyleMappingRule> Rules { get; }

        /// <summary>
        /// The context type of the first rule for the paragraph style (its name compared without regard to case), or
        /// null.
        /// </summary>
        public string GetContextType(string paragraphStyleName)
        {
            if (string.IsNullOrEmpty(paragraphStyleName))
            {
                return null;
            }
            var rule = Rules.FirstOrDefault(candidate => string.Equals(candidate.ParagraphStyleName, paragraphStyleName, StringComparison.OrdinalIgnoreCase)
                && !string.IsNullOrEmpty(candidate.ContextType));
            return rule?.ContextType;
        }

        public string ToJson()
        {
            return new JArray(Rules.Select(rule => rule.ToJObject())).ToString(Formatting.None);
        }

        /// <summary>
        /// The rules of a JSON array; empty text gives no rules.
        /// </summary>
        public static ParagraphStyleMappings FromJson(string json)
        {
            var mappings = new ParagraphStyleMappings();
            if (string.IsNullOrWhiteSpace(json))
            {
                return mappings;
            }
            foreach (var item in JArray.Parse(json).OfType<JObject>())
            {
                mappings.Rules.Add(ParagraphStyleMappingRule.FromJObject(item));
            }
            return mappings;
        }
    }
}
