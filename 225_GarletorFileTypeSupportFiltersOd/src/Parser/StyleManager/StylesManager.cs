/*
 * Builds lookup tables of a document's styles by scanning its XML parts one tag at a time.
 * ReadStyles feeds style, default-style, text-properties, master-page and font-face tags into the
 * tables, and builds each named style's formatting on top of its parent's; ReadManifest maps
 * object paths to media types. A parent is looked up at the moment its child is read, so parts
 * holding parent styles must be read before parts whose styles inherit from them. Every call adds
 * to the same tables. Clone gives a copy whose tables can change without touching the original,
 * though the formatting objects in them stay shared.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;
using Garletor.FileTypeSupport.Filters.Odf.Parser.Feeder;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Odf.Parser.StyleManager
{
    /// <summary>
    /// What a document declares about its looks: the formatting of each named style (its
    /// parent's filled in), the default style of each family, the fonts declared, the master pages
    /// in use and the MIME types of embedded objects, read from the package's styles and content
    /// parts.
    /// </summary>
    public class StylesManager
    {
        /// <summary>
        /// Matches name="value" pairs in a tag: names of word characters, colons, dots and hyphens,
        /// and values in double quotes with no quote inside; the tag name itself has no "=" and is
        /// not matched, and single-quoted values are not picked up.
        /// </summary>
        private static readonly Regex AttributeRegex = new Regex("([\\w:.-]+)\\s*=\\s*\"([^\"]*)\"", RegexOptions.Compiled);

        /// <summary>
        /// Keyed by style name alone, so two styles of different families with the same name share
        /// one entry and the one read later wins.
        /// </summary>
        private Dictionary<string, IFormattingGroup> styles = new Dictionary<string, IFormattingGroup>();
        /// <summary>
        /// Default formatting per style family, filled only from default-style tags and never
        /// merged with a parent.
        /// </summary>
        private Dictionary<string, IFormattingGroup> defaultStyles = new Dictionary<string, IFormattingGroup>();
        private HashSet<string> fonts = new HashSet<string>();
        /// <summary>
        /// Keys have any trailing '/' removed, so a folder entry "Object 1/" and a lookup of
        /// "Object 1" meet.
        /// </summary>
        private Dictionary<string, string> objectMimeTypes = new Dictionary<string, string>();
        /// <summary>
        /// Kept in first-seen order without duplicates.
        /// </summary>
        private List<string> usedMasterPages = new List<string>();

        public StylesManager(OdfType documentType)
        {
            DocumentType = documentType;
            FormattingFactory = new FormattingItemFactory();
        }

        public OdfType DocumentType { get; }

        public IFormattingItemFactory FormattingFactory { get; }

        public CultureInfo TargetLanguage { get; set; }

        /// <summary>
        /// The MIME type of the (sub-)document this manager describes.
        /// </summary>
        public string MimeType { get; set; }

        /// <summary>
        /// The master pages (with their headers and footers) the document's pages take: those its
        /// styles name, and the first one declared, which a page naming none takes.
        /// </summary>
        public IList<string> UsedMasterPages => usedMasterPages;

        /// <summary>
        /// Reads the style and font declarations of one XML part; later parts add to (and
        /// override) what earlier ones declared.
        /// </summary>
        public void ReadStyles(OdfSubFileInfo subFileInfo)
        {
            // A package need not hold a styles part.
            if (!File.Exists(subFileInfo.FilePath))
            {
                return;
            }
            using (var feeder = new StreamFeeder(subFileInfo.FilePath))
            {
                var parser = new TagParser(feeder, subFileInfo);
                // These hold the style element currently open; text-properties tags count only
                // while a named or default style is open, and closing tags clear the state.
                string styleName = null, family = null, parent = null;
                bool isDefault = false;
                bool masterPageSeen = false;
                while (parser.Next())
                {
                    string text = parser.ParsedText;
                    if (text.StartsWith("<style:style", StringComparison.Ordinal) || text.StartsWith("<style:default-style", StringComparison.Ordinal))
                    {
                        isDefault = text.StartsWith("<style:default-style", StringComparison.Ordinal);
                        styleName = StringHelper.AttributeValue(text, "style:name");
                        family = StringHelper.AttributeValue(text, "style:family");
                        parent = StringHelper.AttributeValue(text, "style:parent-style-name");
                        // Registers the style at once with no text properties of its own, so a
                        // style without any still exists and still inherits its parent; a later
                        // text-properties tag replaces this entry.
                        AddStyle(isDefault, styleName, family, parent, null);
                        AddUsedMasterPage(StringHelper.AttributeValue(text, "style:master-page-name"));
                        // A self-closing style tag has no children and no closing tag, so the
                        // state is cleared here instead.
                        if (StringHelper.IsClosedTag(text))
                        {
                            styleName = null;
                            isDefault = false;
                        }
                    }
                    else if (text.StartsWith("<style:text-properties", StringComparison.Ordinal) && (styleName != null || isDefault))
                    {
                        // Builds the style again from these properties; if a style has more than
                        // one such tag, the entry from the last one stays.
                        AddStyle(isDefault, styleName, family, parent, text);
                    }
                    else if (text.StartsWith("</style:style>", StringComparison.Ordinal) || text.StartsWith("</style:default-style>", StringComparison.Ordinal))
                    {
                        styleName = null;
                        isDefault = false;
                    }
                    else if (text.StartsWith("<style:master-page", StringComparison.Ordinal) && !masterPageSeen)
                    {
                        // The flag is local to this call, so each part read can add its own first
                        // master page.
                        masterPageSeen = true;
                        AddUsedMasterPage(StringHelper.AttributeValue(text, "style:name"));
                    }
                    else if (text.StartsWith("<style:font-face", StringComparison.Ordinal) && !text.StartsWith("<style:font-face-", StringComparison.Ordinal))
                    {
                        // The test above keeps out longer tag names that merely begin with
                        // "<style:font-face", leaving only font-face tags themselves.
                        string font = StringHelper.AttributeValue(text, "style:name");
                        if (font != null)
                        {
                            fonts.Add(font);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the media types the manifest gives the objects of the package.
        /// </summary>
        public void ReadManifest(OdfSubFileInfo manifest)
        {
            if (!File.Exists(manifest.FilePath))
            {
                return;
            }
            using (var feeder = new StreamFeeder(manifest.FilePath))
            {
                var parser = new TagParser(feeder, manifest);
                while (parser.Next())
                {
                    if (parser.ParsedText.StartsWith("<manifest:file-entry", StringComparison.Ordinal))
                    {
                        string path = StringHelper.AttributeValue(parser.ParsedText, "manifest:full-path");
                        string type = StringHelper.AttributeValue(parser.ParsedText, "manifest:media-type");
                        if (path != null && type != null)
                        {
                            // Later entries for the same path overwrite earlier ones; entries
                            // lacking either attribute are skipped.
                            objectMimeTypes[path.TrimEnd('/')] = type;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The formatting of a named style, or null when the document declares no such style.
        /// </summary>
        public IFormattingGroup GetFormatting(string styleName)
        {
            IFormattingGroup formatting;
            // The null check is needed because Dictionary throws on a null key; a style with no
            // parent reaches here with null and gets null back.
            return styleName != null && styles.TryGetValue(styleName, out formatting) ? formatting : null;
        }

        public IFormattingGroup GetDefaultFormatting(string styleFamily)
        {
            IFormattingGroup formatting;
            return defaultStyles.TryGetValue(styleFamily, out formatting) ? formatting : null;
        }

        public string GetMimeTypeForObject(string objectPath)
        {
            string mimeType;
            // Gives an empty string rather than null when the manifest lists no such object; the
            // trailing slash is trimmed as it was on storing.
            return objectMimeTypes.TryGetValue(objectPath.TrimEnd('/'), out mimeType) ? mimeType : string.Empty;
        }

        /// <summary>
        /// The first free number after those of the styles named prefix + number.
        /// </summary>
        public int GetNextStyleNumber(string stylePrefix)
        {
            // Takes the highest number, not the lowest gap: with styles "T1", "T3" and "T10a" and
            // prefix "T", "10a" fails to parse because NumberStyles.None allows digits only, so
            // the result is 3 + 1 = 4. With no matching style it returns 1.
            int max = 0;
            foreach (string name in styles.Keys)
            {
                int number;
                if (name.StartsWith(stylePrefix, StringComparison.Ordinal) && int.TryParse(name.Substring(stylePrefix.Length), NumberStyles.None, CultureInfo.InvariantCulture, out number))
                {
                    max = Math.Max(max, number);
                }
            }
            return max + 1;
        }

        public bool IsKnownFont(string fontName)
        {
            return fonts.Contains(fontName);
        }

        /// <summary>
        /// The colour's name where it has one, else its "#rrggbb" form as ODF writes it.
        /// </summary>
        public string GetKnownColorName(Color color)
        {
            // Compares full ARGB values, so alpha must match too; system colours are skipped, and
            // where several names share a value the first in KnownColor order is taken.
            var known = Enum.GetValues(typeof(KnownColor)).Cast<KnownColor>()
                .Select(Color.FromKnownColor)
                .FirstOrDefault(c => !c.IsSystemColor && c.ToArgb() == color.ToArgb());
            // FirstOrDefault yields the default, empty Color when nothing matches. Example: ARGB
            // (255,255,0,0) gives "Red", while (128,255,0,0) matches no name and gives "#ff0000",
            // the alpha being dropped.
            return known.IsEmpty ? string.Format(CultureInfo.InvariantCulture, "#{0:x2}{1:x2}{2:x2}", color.R, color.G, color.B) : known.Name;
        }

        public StylesManager Clone()
        {
            // MemberwiseClone copies only the reference of each table, so each table is replaced
            // with a new one; the IFormattingGroup objects inside and FormattingFactory stay
            // shared between the two managers.
            var clone = (StylesManager)MemberwiseClone();
            clone.styles = new Dictionary<string, IFormattingGroup>(styles);
            clone.defaultStyles = new Dictionary<string, IFormattingGroup>(defaultStyles);
            clone.fonts = new HashSet<string>(fonts);
            clone.objectMimeTypes = new Dictionary<string, string>(objectMimeTypes);
            clone.usedMasterPages = new List<string>(usedMasterPages);
            return clone;
        }

        private void AddUsedMasterPage(string name)
        {
            // Null or empty names, from tags without a master-page attribute, are ignored.
            if (!string.IsNullOrEmpty(name) && !usedMasterPages.Contains(name))
            {
                usedMasterPages.Add(name);
            }
        }

        private void AddStyle(bool isDefault, string styleName, string family, string parent, string textProperties)
        {
            // A fresh group on every call, so re-adding a style replaces its earlier formatting
            // rather than adding to it.
            var formatting = FormattingFactory.CreateFormatting();
            float size = 0.0f;
            if (textProperties != null)
            {
                size = AddTextProperties(textProperties, formatting);
            }
            // Default styles are stored by family with just their own properties; one without a
            // family is dropped.
            if (isDefault)
            {
                if (family != null)
                {
                    defaultStyles[family] = formatting;
                }
                return;
            }
            if (styleName == null)
            {
                return;
            }
            // The parent is found only if it was read earlier in this part or in a part read
            // before; otherwise null is passed. The font size read from this tag goes along with
            // it.
            OdfFormattingUtils.SetAndTryAddParentFormattingToFormattingGroup(this, GetFormatting(parent), family, formatting, size);
            OdfFormattingUtils.DeleteNegativeFontSizeFromFormattingGroup(formatting);
            styles[styleName] = formatting;
        }

        private float AddTextProperties(string tagText, IFormattingGroup formatting)
        {
            float size = 0.0f;
            string underlineStyle = null, underlineWidth = null, underlineType = null;
            string overlineStyle = null, overlineWidth = null, overlineType = null;
            // Attributes the switch does not name are ignored.
            foreach (Match match in AttributeRegex.Matches(tagText))
            {
                var pair = new KeyValuePair<string, string>(match.Groups[1].Value, StringHelper.TextToXmlTags(match.Groups[2].Value));
                switch (pair.Key)
                {
                    case "fo:font-family": OdfFormattingUtils.AddFontFamilyToFormattingGroup(this, pair, formatting); break;
                    case "style:font-name": OdfFormattingUtils.AddFontNameToFormattingGroup(this, pair, formatting); break;
                    case "fo:font-style": OdfFormattingUtils.AddFontStyleToFormattingGroup(this, pair, formatting); break;
                    // size is passed by reference and stays 0 when the tag sets no font size;
                    // AddStyle passes that value on.
                    case "fo:font-size": OdfFormattingUtils.AddFontSizeToFormattingGroup(this, pair, formatting, ref size); break;
                    case "fo:font-weight": OdfFormattingUtils.AddFontWeightToFormattingGroup(this, pair, formatting); break;
                    case "fo:color": OdfFormattingUtils.AddFontColorToFormattingGroup(this, pair, formatting); break;
                    case "fo:background-color":
                        // A "transparent" background adds no background colour.
                        if (pair.Value != "transparent")
                        {
                            OdfFormattingUtils.AddBackgroundColorToFormattingGroup(this, pair, formatting);
                        }
                        break;
                    case "style:text-position": OdfFormattingUtils.AddTextPositionToFormattingGroup(this, pair, formatting); break;
                    // The underline style is applied at once and also kept, since the underline is
                    // completed after the loop together with its width and type.
                    case "style:text-underline-style": OdfFormattingUtils.AddUnderlineStyleToTheFormattingGroup(this, pair, formatting, ref underlineStyle); break;
                    // Width, type and the overline values may appear in any order, so they are
                    // only collected here.
                    case "style:text-underline-width": underlineWidth = pair.Value; break;
                    case "style:text-underline-type": underlineType = pair.Value; break;
                    case "style:text-overline-style": overlineStyle = pair.Value; break;
                    case "style:text-overline-width": overlineWidth = pair.Value; break;
                    case "style:text-overline-type": overlineType = pair.Value; break;
                }
            }
            // Runs after every attribute is read, so style, width and type are combined whatever
            // their order in the tag.
            OdfFormattingUtils.TryAddUnderliningToFormattingGroup(this, underlineStyle, underlineWidth, underlineType, formatting);
            OdfFormattingUtils.TryAddOverLiningToFormattingGroup(this, overlineStyle, overlineWidth, overlineType, formatting);
            return size;
        }
    }
}
