/*
 * Builds, once, in its static constructor, a lookup from ICML element names to tag kinds, plus a
 * property record for each kind that says whether the tag goes to the bilingual file and whether
 * it is formatting. A paired element registers a start under the bare name and an end under "/"
 * plus the name; a single entry registers one name. Callers read MainDictionary and
 * HyperlinkDictionary directly and ask IsNeedsToBeStoredInXliff about each kind.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Icml.Datacontainers
{
    /// <summary>
    /// The ICML elements the filter knows: the tag kind of each element name (an end tag under "/" and the name, a
    /// self-closing form that differs under the name and "/"), and the properties of each kind.
    /// </summary>
    internal static class TagDirectory
    {
        /// <summary>
        /// Keyed by tag kind and filled by AddPair and Add through the indexer, so a kind
        /// registered twice keeps its last properties. Its initializer runs before the static
        /// constructor body, so the dictionary exists when the first AddPair call uses it.
        /// </summary>
        private static readonly Dictionary<IcmlTags, TagProperties> Properties = new Dictionary<IcmlTags, TagProperties>();

        static TagDirectory()
        {
            // Must be created before the first AddPair or Add call, since both add to it.
            MainDictionary = new Dictionary<string, IcmlTags>();

            // Story content: kept in the bilingual file, as structure or as tags.
            AddPair("Story", IcmlTags.StoryStart, IcmlTags.StoryEnd, true);
            AddPair("ParagraphStyleRange", IcmlTags.ParagraphStyleRangeStart, IcmlTags.ParagraphStyleRangeEnd, true);
            // CharacterStyleRange is the only pair registered as formatting; every other entry
            // passes false.
            AddPair("CharacterStyleRange", IcmlTags.CharacterStyleRangeStart, IcmlTags.CharacterStyleRangeEnd, true, true);
            AddPair("Content", IcmlTags.ContentStart, IcmlTags.ContentEnd, true);
            AddPair("Table", IcmlTags.TableStart, IcmlTags.TableEnd, true);
            AddPair("Cell", IcmlTags.CellStart, IcmlTags.CellEnd, true);
            AddPair("Footnote", IcmlTags.FootnoteStart, IcmlTags.FootnoteEnd, true);
            // The self-closing form gets its own kind under "Footnote/", separate from the
            // "Footnote" pair.
            Add("Footnote/", IcmlTags.FootnoteShortTag, true);
            AddPair("Note", IcmlTags.NoteStart, IcmlTags.NoteEnd, true);
            AddPair("HyperlinkTextSource", IcmlTags.HyperlinkTextSourceStart, IcmlTags.HyperlinkTextSourceEnd, true);
            AddPair("CrossReferenceSource", IcmlTags.CrossReferenceSourceStart, IcmlTags.CrossReferenceSourceEnd, true);
            AddPair("CrossReferenceFormat", IcmlTags.CrossReferenceFormatStart, IcmlTags.CrossReferenceFormatEnd, true);
            Add("BuildingBlock", IcmlTags.BuildingBlock, true);
            // Registered as two single entries rather than as a pair. Neither gets the start flag
            // that AddPair sets, and the names are lowercase, unlike the pair names.
            Add("buildingblocks", IcmlTags.BuildingBlocksStart, true);
            Add("/buildingblocks", IcmlTags.BuildingBlocksEnd, true);
            AddPair("HiddenText", IcmlTags.HiddenTextStart, IcmlTags.HiddenTextEnd, true);
            AddPair("XMLElement", IcmlTags.XmlElementStart, IcmlTags.XmlElementEnd, true);
            AddPair("Change", IcmlTags.ChangeStart, IcmlTags.ChangeEnd, true);
            AddPair("ListItem", IcmlTags.ListItemStart, IcmlTags.ListItemEnd, true);
            Add("Br", IcmlTags.Break, true);
            Add("ParagraphDestination", IcmlTags.ParagraphDestination, true);
            Add("HyperlinkTextDestination", IcmlTags.HyperlinkTextDestination, true);
            Add("TextVariableInstance", IcmlTags.TextVariableInstanceStart, true);
            Add("?ACE", IcmlTags.ACE, true);
            Add("![CDATA[", IcmlTags.CdataStart, true);

            // Definitions and resources: read by the filter, left in the skeleton.
            AddPair("ParagraphStyle", IcmlTags.ParagraphStyleStart, IcmlTags.ParagraphStyleEnd, false);
            AddPair("CharacterStyle", IcmlTags.CharacterStyleStart, IcmlTags.CharacterStyleEnd, false);
            AddPair("Properties", IcmlTags.PropertiesStart, IcmlTags.PropertiesEnd, false);
            AddPair("FontFamily", IcmlTags.FontFamilyStart, IcmlTags.FontFamilyEnd, false);
            AddPair("AppliedFont", IcmlTags.AppliedFontStart, IcmlTags.AppliedFontEnd, false);
            AddPair("Hyperlink", IcmlTags.HyperlinkStart, IcmlTags.HyperlinkEnd, false);
            AddPair("Metadata", IcmlTags.MetadataStart, IcmlTags.MetadataEnd, false);
            AddPair("FootnoteOption", IcmlTags.FootnoteOptionStart, IcmlTags.FootnoteOptionEnd, false);
            AddPair("OpenTypeFeatures", IcmlTags.OpenTypeFeaturesStart, IcmlTags.OpenTypeFeaturesEnd, false);
            Add("Color", IcmlTags.Color, false);
            Add("Row", IcmlTags.TableRow, false);
            Add("Column", IcmlTags.TableColumn, false);
            // This kind is also placed in HyperlinkDictionary below, so it is found through both
            // lookups.
            Add("HyperlinkURLDestination", IcmlTags.HyperlinkUrlDestination, false);

            // Holds just one entry, so the hyperlink rewrite looks up destinations without
            // matching any other element.
            HyperlinkDictionary = new Dictionary<string, IcmlTags>
            {
                {"HyperlinkURLDestination", IcmlTags.HyperlinkUrlDestination}
            };
        }

        /// <summary>
        /// Every element the filter knows.
        /// </summary>
        public static Dictionary<string, IcmlTags> MainDictionary { get; private set; }

        /// <summary>
        /// The hyperlink destinations alone, for rewriting the hyperlinks part of a document.
        /// </summary>
        public static Dictionary<string, IcmlTags> HyperlinkDictionary { get; private set; }

        /// <summary>
        /// Whether a tag of this kind goes into the bilingual file (else it stays in the skeleton).
        /// </summary>
        public static bool IsNeedsToBeStoredInXliff(IcmlTags tag)
        {
            // Kinds that were never registered, such as IcmlTags.None, answer false.
            TagProperties properties;
            return Properties.TryGetValue(tag, out properties) && properties.IsNeedsToBeStoredInXliff;
        }

        /// <summary>
        /// For "Table" this adds "Table" mapped to TableStart and "/Table" mapped to TableEnd.
        /// Dictionary.Add throws on a name already present, so each name can be registered only
        /// once. Both kinds get the same name and flags, except the third argument, which is true
        /// for the start and false for the end; storedInXliff is passed for two of the properties.
        /// </summary>
        private static void AddPair(string name, IcmlTags start, IcmlTags end, bool storedInXliff, bool isFormatting = false)
        {
            MainDictionary.Add(name, start);
            MainDictionary.Add("/" + name, end);
            Properties[start] = new TagProperties(name, isFormatting, true, storedInXliff, storedInXliff);
            Properties[end] = new TagProperties(name, isFormatting, false, storedInXliff, storedInXliff);
        }

        /// <summary>
        /// Single entries are never formatting and always pass false as the third argument, like
        /// the end tag of a pair.
        /// </summary>
        private static void Add(string name, IcmlTags tag, bool storedInXliff)
        {
            MainDictionary.Add(name, tag);
            Properties[tag] = new TagProperties(name, false, false, storedInXliff, storedInXliff);
        }
    }
}
