using Newtonsoft.Json.Linq;

namespace Garletor.FileTypeSupport.Filters.Idml
{
    /// <summary>
    /// Represents a paragraph style mapping rule
    /// </summary>
    public class ParagraphStyleMappingRule
    {
        /// <summary>
        /// These key names form the stored JSON format; renaming them would leave earlier saved
        /// rules unreadable by FromJObject.
        /// </summary>
        private const string ParagraphStyleNameJsonKey = "ParagraphStyleName";
        private const string ContextTypeJsonKey = "ContextType";

        /// <summary>
        /// Initializes a new instance of the <see cref="ParagraphStyleMappingRule"/> class.
        /// </summary>
        public ParagraphStyleMappingRule()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParagraphStyleMappingRule"/> class.
        /// </summary>
        /// <param name="paragraphStyleName">Name of the paragraph style.</param>
        /// <param name="contextType">Type of the context.</param>
        public ParagraphStyleMappingRule(string paragraphStyleName, string contextType)
        {
            ParagraphStyleName = paragraphStyleName;
            ContextType = contextType;
        }

        /// <summary>
        /// Gets or sets the name of the paragraph style.
        /// </summary>
        /// <value>
        /// The name of the paragraph style.
        /// </value>
        public string ParagraphStyleName { get; set; }

        /// <summary>
        /// Gets or sets the type of the context.
        /// </summary>
        /// <value>
        /// The type of the context.
        /// </value>
        public string ContextType { get; set; }

        /// <summary>
        /// A null object or a missing key is not an error: the rule comes back with that property
        /// left null.
        /// </summary>
        internal static ParagraphStyleMappingRule FromJObject(JObject jObject)
        {
            var mappingRule = new ParagraphStyleMappingRule();

            if (jObject == null)
            {
                return mappingRule;
            }

            JToken token;

            if (jObject.TryGetValue(ParagraphStyleNameJsonKey, out token))
            {
                // Value<string> turns the token into a string, so a JSON null stored under the key
                // also ends up as a null property.
                mappingRule.ParagraphStyleName = token.Value<string>();
            }

            if (jObject.TryGetValue(ContextTypeJsonKey, out token))
            {
                mappingRule.ContextType = token.Value<string>();
            }

            return mappingRule;
        }

        internal JObject ToJObject()
        {
            // Both keys are always written, even when a value is null, so reading the object back
            // with FromJObject restores the same two properties.
            return new JObject
            {
                {ParagraphStyleNameJsonKey, ParagraphStyleName},
                {ContextTypeJsonKey, ContextType}
            };
        }
    }
}
