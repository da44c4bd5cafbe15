/*
 * Builds the text of formatting tags for Word content from key/value metadata. A static
 * constructor merges the word and drawing constants into one list of keys that mark formatting as
 * non-displayable and one map from accepted keys to format templates. A start tag gets its name,
 * an optional nfa=True attribute, then one attribute per accepted key, while an end tag gets only
 * its name.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class ContentFormattingTagNameService
    {
        private const string NonFormattingAttribute = "nfa=True";

        private static readonly List<string> NonDisplayableFormattings;

        private static readonly IDictionary<string, string> AcceptedFormattingTypes;

        /// <summary>
        /// Runs once before the type is first used, so both lookups are filled before any tag is
        /// built.
        /// </summary>
        static ContentFormattingTagNameService()
        {
            NonDisplayableFormattings = WordFormattingConstants.NotFormattingAttributeEntities.ToList();
            NonDisplayableFormattings.AddRange(WordDrawingFormattingConstants.NonDisplayableFormattingEntities);
            NonDisplayableFormattings.AddRange(WordDrawingFormattingConstants.NonDisplayableDrawingRunPropertiesAttributes);

            AcceptedFormattingTypes = WordFormattingConstants.AcceptedFormattingTypes;
            foreach (var keyValuePair in WordDrawingFormattingConstants.AcceptedFormattingTypes)
            {
                AcceptedFormattingTypes.Add(keyValuePair);
            }
        }

        public virtual string CreateContentFormattingTagName(IList<KeyValuePair<string, string>> metaData, EntityType type, string tagName)
        {
            var xmlTagBuilder = new XmlTagBuilder();

            // For any type other than a start or end tag, no builder call is made before Build.
            if (type == EntityType.StartTag)
            {
                CreateContentFormattingStartTag(metaData, xmlTagBuilder, tagName);
            }
            else if (type == EntityType.EndTag)
            {
                xmlTagBuilder.EndTag(tagName);
            }

            return xmlTagBuilder.Build();
        }

        private void CreateContentFormattingStartTag(IList<KeyValuePair<string, string>> metaData, XmlTagBuilder xmlTagBuilder, string tagName)
        {
            xmlTagBuilder.StartTag(tagName);

            var hasNonDisplayableFormattings = HasNonDisplayableFormattings(metaData);
            // Metadata order is kept, so attributes follow the order in which keys arrive, and
            // keys without a template are dropped.
            var acceptedFormattings = metaData.Where(meta => AcceptedFormattingTypes.ContainsKey(meta.Key)).ToList();

            // Example: metadata with only keys lacking a template gives a start tag carrying just
            // nfa=True, while a non-displayable key next to accepted ones puts nfa=True ahead of
            // their attributes.
            if (hasNonDisplayableFormattings || !acceptedFormattings.Any())
            {
                xmlTagBuilder.AddAttributePrependWhiteSpace(NonFormattingAttribute, true);
            }

            foreach (KeyValuePair<string, string> formatting in acceptedFormattings)
            {
                // Each template takes the value as {0}, and only the text position value is
                // lowercased first.
                string metadataAttributeValue = formatting.Key == Framework.Formatting.TextPosition.Name ?
                    string.Format(AcceptedFormattingTypes[formatting.Key], formatting.Value.ToLower()) :
                    string.Format(AcceptedFormattingTypes[formatting.Key], formatting.Value);

                xmlTagBuilder.AddAttributePrependWhiteSpace(metadataAttributeValue, false);
            }
        }

        public virtual bool HasNonDisplayableFormattings(IEnumerable<KeyValuePair<string, string>> metaData)
        {
            // Compares keys only, so a single matching key is enough, whatever its value.
            return NonDisplayableFormattings.Intersect(metaData.Select(x => x.Key)).Any();
        }

        public virtual string CreateContentFormattingTagName(EntityType type)
        {
            string formattingTagName = string.Empty;

            // Start and empty tags both give "<cf>", an end tag gives "</cf>", and any other type
            // gives an empty string.
            if (type == EntityType.StartTag || type == EntityType.EmptyTag)
            {
                formattingTagName = string.Format("<{0}>", "cf");
            }
            else if (type == EntityType.EndTag)
            {
                formattingTagName = string.Format("</{0}>", "cf");
            }

            return formattingTagName;
        }
    }
}
