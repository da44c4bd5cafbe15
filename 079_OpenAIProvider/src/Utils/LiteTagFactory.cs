/*
 * Rebuilds tags for translated text by finding a stored tag mapping by id and copying the original
 * tag's definition id and tag number into a new tag. When there is no mapping, or the stored
 * markup is not the expected tag type, a tag made from the given index is returned instead.
 */
using MideLix.BcmLite;
using OpenAI.Provider.Model;
using System.Collections.Generic;
using System.Linq;

namespace OpenAI.Provider.Utils
{
    public static class LiteTagFactory
    {
        public static TagPair CreateTagPair(string name, int index, List<LiteTagMapping> tagMappings)
        {
            
            // Tag pairs are matched on the name alone; if several mappings share an id, the first
            // one wins.
            var tagMapping = tagMappings.FirstOrDefault(tm => tm.Id == name);
            if (tagMapping == null)
            {
                return new TagPair(index); // fallback to index tag
            }

            // Recreate the tag using stored properties
            if (tagMapping.MarkupData is TagPair markupTag)
            {
                // Only the definition id and tag number are carried over from the stored tag.
                return new TagPair(markupTag.TagPairDefinitionId)
                {
                    TagNumber = markupTag.TagNumber
                };
            }

            return new TagPair(index); // fallback to index tag
        }

        public static PlaceholderTag CreatePlaceholderTag(string name, int index, List<LiteTagMapping> tagMappings)
        {
            
            // Placeholders are matched on the name with the index appended; for example, name "ph"
            // and index 3 look up id "ph3".
            var tagMapping = tagMappings.FirstOrDefault(tm => tm.Id == name + index.ToString());
            if (tagMapping == null)
            {
                return new PlaceholderTag(index); // fallback to index tag
            }
            // Recreate the tag using stored properties
            if (tagMapping.MarkupData is PlaceholderTag markupTag)
            {
                return new PlaceholderTag(markupTag.PlaceholderTagDefinitionId)
                {
                    TagNumber = markupTag.TagNumber
                };
            }
            return new PlaceholderTag(index); // fallback to index tag
        }
    }
}
