/*
 * Maps ICML tags to the strings used when they appear as inline placeholders. A static dictionary,
 * filled once by the static constructor, marks which literal tag texts count as structural. The
 * other methods switch on the tag's IcmlTag kind: one rebuilds a compact self-closing element, one
 * gives a quoted display label, and one decides whether the full tag text is kept. Tag kinds
 * without a case fall back to the tag's own Text, Name or StoreTextInMetadata value.
 */
using System.Collections.Generic;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Icml.Auxiliary;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser
{
    /// <summary>
    /// Metadata container which presents a directory for used structural tags
    /// </summary>
    public static class InlineVariablesDirectory
    {
        /// <summary>
        /// List of all structural tag names
        /// </summary>
        static readonly Dictionary<string, bool> IsStructureTagDictionary;

        /// <summary>
        /// Runs once before the class is first used; the dictionary gets a single entry, so only
        /// that exact string is reported as structural.
        /// </summary>
        static InlineVariablesDirectory()
        {
            IsStructureTagDictionary = new Dictionary<string, bool>();

            IsStructureTagDictionary.Add("<?ACE 4?>", true);
        }

        public static bool IsStructureTag(string tag)
        {
            bool isStructureTag = false;

            // The lookup uses the default string comparer, so it is exact and case-sensitive; any
            // other text returns false, and a null tag makes TryGetValue throw
            // ArgumentNullException.
            if (IsStructureTagDictionary.TryGetValue(tag, out isStructureTag))
                return isStructureTag;
           
            return false;
        }

        internal static string GetFullName(TagInfo tag)
        {
            switch (tag.IcmlTag)
            {
                case IcmlTags.ParagraphDestination:
                    {
                        // retrive tag attributes
                        string name = tag.Text.AttributeValue("Name", "");
                        string id = tag.Text.AttributeValue("Self", "");

                        // For example, Self "u12" and Name "P1" give <pardst id="u12" name="P1"/>;
                        // a missing attribute becomes an empty string.
                        return string.Format(CultureInfo.InvariantCulture, "{0} id=\"{1}\" name=\"{2}\"/>", "<pardst", id, name);
                    }
                case IcmlTags.CrossReferenceSourceStart:
                    {
                        // retrive tag attributes
                        string name = tag.Text.AttributeValue("Name", "");
                        string id = tag.Text.AttributeValue("Self", "");
                        string value = tag.Text.AttributeValue("value", "");

                        return string.Format(CultureInfo.InvariantCulture, "{0} id=\"{1}\" name=\"{2}\" value=\"{3}\"/>", "<xr",  id, name, value);
                    }
                case IcmlTags.HyperlinkTextDestination:
                    {
                        // retrive tag attributes
                        string name = tag.Text.AttributeValue("Name", "");

                        return string.Format(CultureInfo.InvariantCulture, "{0} name=\"{1}\"/>", "<hypdst", name);
                    }
                // Other tag kinds keep their original markup unchanged.
                default:
                    return tag.Text;
            }
        }

        internal static string GetShortName(TagInfo tag)
        {
            switch (tag.IcmlTag)
            {
                case IcmlTags.ParagraphDestination:
                    {
                        // retrive tag attributes
                        string name = tag.Text.AttributeValue("Name", "");

                        return string.Format(CultureInfo.InvariantCulture, "\"{0}\"", name );
                    }
                case IcmlTags.CrossReferenceSourceStart:
                    {
                        // retrive tag attributes
                        string value = tag.Text.AttributeValue("value", null);

                        if (string.IsNullOrEmpty(value) || value == '\uFEFF'.ToString())
                            value = tag.Text.AttributeValue("Name", "");

                        return string.Format(CultureInfo.InvariantCulture, "\"{0}\"", value);
                    }
                case IcmlTags.HyperlinkTextDestination:
                    {
                        // retrive tag attributes
                        string name = tag.Text.AttributeValue("Name", "");

                        return string.Format(CultureInfo.InvariantCulture, "\"{0}\"", name);
                    }
                case IcmlTags.ACE:
                    // ACE tags get a readable description built from the tag text instead of a
                    // quoted attribute.
                    return  tag.Text.GetAceDescription();
                default:
                    // Tag kinds without a case show their Name.
                    return tag.Name;
            }
        }

        internal static bool StoreFullTag(TagInfo tag)
        {
            switch (tag.IcmlTag)
            {
                // Hyperlink and paragraph destinations always keep their full tag, whatever the
                // StoreTextInMetadata flag says.
                case IcmlTags.HyperlinkTextDestination:
                    return true;
                case IcmlTags.ParagraphDestination:
                    return true;
            }
            return tag.StoreTextInMetadata;
        }
    }
}
