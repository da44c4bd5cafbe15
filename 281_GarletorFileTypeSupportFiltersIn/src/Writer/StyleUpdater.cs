using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.TagParser;
using Garletor.FileTypeSupport.Framework;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Garletor.FileTypeSupport.Filters.Inx.Writer
{
    /// <summary>
    /// Collects each distinct combination of character style IDs as one merged style, then writes
    /// those styles beside the existing character styles when the file is rewritten.
    /// </summary>
    public class StyleUpdater
    {
        #region Variables

        /// <summary>
        /// Highest numeric part of any style ID seen so far; -1 means the existing IDs have not
        /// been scanned yet.
        /// </summary>
        private int maxStyleID;
        private IInxWriter writer;

        private List<CustomStylePart> mergedStyles;

        #endregion

        #region Constructor

        public StyleUpdater(IInxWriter writer)
        {
            this.writer = writer;
            // Add delegates to the ContentMerger that intercept Character Styles and Paragraph Styles and update them
            writer.ContentMerger.AddContentUpdater(TagsEnum.CharacterStyleStart, UpdateStyles);
            writer.ContentMerger.AddContentUpdater(TagsEnum.ParagraphStyleStart, UpdateStyles);

            mergedStyles = new List<CustomStylePart>();
            // -1 makes NewStyleID scan the document's existing style IDs on first use, so new IDs
            // start above them.
            maxStyleID = -1;
        }

        #endregion

        #region Properties

        public int ItemsCount => mergedStyles.Count;

        #endregion

        #region Methods

        /// <summary>
        /// Creates and returns a new style, or returns the style already created.
        /// </summary>
        public string CreateNewStyle(List<string> styleIDs)
        {
            // The same list of IDs returns the same style, so a combination is never written
            // twice.
            if (!TryGetStyle(styleIDs, out string styleName))
            {
                // A new ID is made only when no merged style matches, which keeps the counter from
                // skipping values.
                styleName = NewStyleID();
                CustomStylePart newStyle = new CustomStylePart(styleName, NewStyleName(styleIDs))
                {
                    OriginalStyleIDs = styleIDs
                };
                mergedStyles.Add(newStyle);
            }
            //CSTY represents a custom character style defined in the document.
            return "o_" + styleName;
        }

        /// <summary>
        /// Writes the merged styles after the existing character styles
        /// </summary>
        public TempFileManager UpdateStylesInFile(TempFileManager sourceFile)
        {
            // With no merged styles the source file is returned unchanged and no temporary file is
            // created.
            if (ItemsCount == 0)
            {
                return sourceFile;
            }
            //Create the temporary file for the new content
            TempFileManager newFile = new TempFileManager();
            using (StreamWriter streamWriter = new StreamWriter(newFile.FilePath))
            {
                using (StreamFeeder streamFeeder = new StreamFeeder(sourceFile.FilePath))
                {
                    var newCSTYstoParse = new Dictionary<string, string>();
                    TagParser.TagParser tagParser = new TagParser.TagParser(streamFeeder, true);
                    bool bufferingStyles = false;
                    while (tagParser.Next())
                    {
                        if (tagParser.TagID == TagsEnum.CharacterStyleStart)
                        {
                            // Only the first tag seen for an ID is kept; later duplicates are
                            // still copied to the output but do not replace the buffered
                            // attributes.
                            string id = writer.StyleManager.ExtractStyleID(tagParser.ParsedText);
                            if (!newCSTYstoParse.ContainsKey(id))
                            {
                                newCSTYstoParse.Add(id, tagParser.ParsedText);
                            }
                            bufferingStyles = true;
                        }
                        else
                        {
                            // The first tag after a run of character style tags triggers the
                            // write, so the merged styles land right after the last existing one
                            // and before that tag.
                            if (bufferingStyles)
                            {
                                WriteMergedStyles(streamWriter, newCSTYstoParse);
                                bufferingStyles = false;
                            }
                        }
                        // Every parsed tag is copied through, so the merged styles are inserted
                        // rather than replacing anything.
                        streamWriter.Write(tagParser.ParsedText);
                    }
                }
            }
            return newFile;
        }

        /// <summary>
        /// Called as a response on the CharacterStyleStart added to ContentMerger
        /// </summary>
        private void UpdateStyles(ITagParser parser)
        {
            if (parser.TagID != TagsEnum.CharacterStyleStart && parser.TagID != TagsEnum.ParagraphStyleStart)
            {
                throw new InvalidOperationException("Tag parser should be located at either character style or paragraph style element");
            }
            var styleTag = parser.ParsedText;

            if (!writer.Settings.ProcessKerningAndTracking)
            {
                // Kerning and tracking attributes are removed before font mapping when they are
                // not to be processed.
                styleTag = StringHelper.RemoveAttribute(StringHelper.RemoveAttribute(StringHelper.RemoveAttribute(styleTag, "pakm"), "pake"), "trak");
            }

            // Font mapping runs before the language update; the language step works on the already
            // mapped tag.
            var newStyle = writer.FontMappingManager.DoMappingForStyle(styleTag, writer.StyleManager);
            newStyle = LanguageManager.UpdateLangAttribute(newStyle, writer.StyleManager);

            writer.Write(newStyle);
        }

        /// <summary>
        /// Create the unique style ids using the following rules
        ///  • IDs are numbers represented by hexadecimal numbers.
        ///  • They always start with the letter u followed by a hex number, like this: u6a7b
        ///  • They always represent one single combination of (mapped) font style IDs and custom attributes
        ///  • They always represent the same combination of (mapped) font style IDs and custom attributes
        /// </summary>
        private bool TryGetStyle(List<string> styleIDs, out string customStyleName)
        {
            customStyleName = null;
            foreach (CustomStylePart style in mergedStyles)
            {
                // IsEqual compares the ID lists, so the answer depends on how it treats order and
                // duplicates.
                if (style.OriginalStyleIDs.IsEqual(styleIDs))
                {
                    customStyleName = style.ID;
                    return true;
                }
            }
            return false;
        }

        private string NewStyleID()
        {

            if (maxStyleID == -1)
            {
                // We have to parse all currently existing styles first
                foreach (string id in writer.StyleManager.GetStyleIDs())
                {
                    // Each ID is read as hex after its first character, e.g. "u6a7b" gives 0x6a7b
                    // = 27259; an ID whose remainder is not hex makes Convert throw.
                    int number = Convert.ToInt32(id.Substring(1), 16);
                    if (number > maxStyleID)
                    {
                        maxStyleID = number;
                    }
                }
            }
            // Incremented before use, so the first new ID is one above the highest existing one,
            // e.g. after u6a7b comes u6a7c.
            maxStyleID++;
            // Lower-case hex keeps the form of the existing IDs.
            return "u" + maxStyleID.ToString("X", CultureInfo.InvariantCulture).ToLower(CultureInfo.InvariantCulture);
        }

        private string NewStyleName(List<string> styleIDs)
        {
            // Iterate through the styles, combine an name one
            string name = writer.StyleManager.GetStyleName(styleIDs[0]);
            for (int i = 1; i < styleIDs.Count; i++)
            {
                name += "+" + writer.StyleManager.GetStyleName(styleIDs[i]);
            }
            string styleName = name;
            int index = 0;
            // A suffix is added until the name clashes with neither existing nor merged names,
            // e.g. "Bold+Red", then "Bold+Red 1", then "Bold+Red 2".
            while (writer.StyleManager.GetStyleNames().Contains(styleName) || mergedStyles.Any(s => s.Name == styleName))
            {
                styleName = string.Format(CultureInfo.InvariantCulture, "{0} {1}", name, ++index);
            }
            return styleName;
        }

        /// <summary>
        /// Returns all the custom styles that have been created.
        /// </summary>
        /// <example>
        /// <csty pnam="c_para" Self="rc_u5BE2" pgsz="20" bold="true" italic="true" superscript="true" fc="CMYK/COFFEE #14:11:11:14:0" sfb="19"/>          
        /// </example>
        private void WriteMergedStyles(StreamWriter fileUpdater, Dictionary<string, string> originalStyles)
        {
            //Helper class for merging
            StyleMerger merger = new StyleMerger(originalStyles, mergedStyles);
            // Merge returns true once per merged style and false after the last one.
            while (merger.Merge())
            {
                if (merger.MergedStyle != null)
                {
                    fileUpdater.Write(merger.MergedStyle);
                }
            }            
        }

        #endregion

        #region StyleMerger class

        /// <summary>
        /// Helper class that produces a list of new styles.
        /// </summary>
        private class StyleMerger
        {
            #region Variables
            /// <summary>
            /// Position in newStyles of the next style to merge; CreateDisplayText reads it before
            /// Merge advances it.
            /// </summary>
            private int index;
            private Dictionary<string, string> originalStyles;
            private List<CustomStylePart> newStyles;
            #endregion

            #region Constructors

            public StyleMerger(Dictionary<string, string> originalStyles, List<CustomStylePart> newStyles)
            {
                this.originalStyles = originalStyles;
                this.newStyles = newStyles;
                index = 0;
            }

            #endregion

            #region Properties

            public string MergedStyle { get; private set; }

            #endregion

            #region Methods
            /// <returns>
            /// Returns true if there are more styles, or false if there are no more.
            /// </returns>
            public bool Merge()
            {
                if (newStyles.Count > index)
                {
                    CustomStylePart currentStyle = newStyles[index];
                    string data;
                    Dictionary<string, string> newStyleAttributes = null;
                    for (int i = 0; i < currentStyle.OriginalStyleIDs.Count; i++)
                    {
                        // Throws KeyNotFoundException if an original ID was never buffered from
                        // the document's character style tags.
                        data = originalStyles[currentStyle.OriginalStyleIDs[i]];

                        //We need to combine the pre-existing styles together so that they envoke an Override.
                        if (i == 0)
                        {
                            // The first style gives the base attributes; each later one overrides
                            // them in list order, so later IDs win.
                            newStyleAttributes = StringHelper.AttributeValues(data).ToDictionary(pair => pair.Key, pair => pair.Value);
                        }
                        else
                        {
                            OverrideAttributeValues(newStyleAttributes, StringHelper.AttributeValues(data).ToDictionary(pair => pair.Key, pair => pair.Value));
                        }
                    }

                    currentStyle.Attributes = newStyleAttributes;
                    // Must run before index++, because CreateDisplayText reads newStyles[index].
                    MergedStyle = CreateDisplayText();
                    index++;
                    return true;
                }
                MergedStyle = null;
                return false;
            }

            /// <summary>
            /// Override existing attributes with new attributes data
            /// </summary>
            private void OverrideAttributeValues(Dictionary<string, string> styleAttributeList, Dictionary<string, string> newAttributes)
            {
                foreach (KeyValuePair<string, string> ea in newAttributes)
                {
                    if (styleAttributeList.ContainsKey(ea.Key))
                    {
                        if (styleAttributeList[ea.Key] != ea.Value)
                        {
                            // Font style values are combined instead of replaced so that bold over
                            // italic becomes bold italic.
                            if (ea.Key == "ptfs")
                            {
                                styleAttributeList[ea.Key] = OverridePtfs(styleAttributeList[ea.Key], ea.Value);
                            }
                            else
                            {
                                styleAttributeList[ea.Key] = ea.Value;
                            }
                        }
                    }
                    else
                    {
                        styleAttributeList.Add(ea.Key, ea.Value);
                    }
                }
            }

            private string OverridePtfs(string value, string newValue)
            {
                string[] styles = {value, newValue};
                // Bold with Italic in either order, or either with "c_Bold Italic", gives "c_Bold
                // Italic"; any other pair takes the newer value.
                if (styles.Contains("c_Bold") && styles.Contains("c_Italic"))
                {
                    return "c_Bold Italic";
                }
                if (styles.Contains("c_Bold Italic") && (styles.Contains("c_Bold") || styles.Contains("c_Italic")))
                {
                    return "c_Bold Italic";
                }
                return newValue;
            }

            /// <summary>
            /// Creates a new style description.
            ///<csty pnam="c_para" Self="rc_u5bce" bold="true" italic="true" superscript="true" pkon="true" pksz="8" pkdc="16" pkns="17" pkcm="18" pkme="19" pkeo="20" fc="CMYK/COFFEE #14:11:11:14:0" sfb="19"/>
            /// </summary>
            private string CreateDisplayText()
            {

                var style = newStyles[index];

                StringBuilder attributes = new StringBuilder();
                // Attributes keep the order of the first style, with new keys from later styles
                // appended after.
                foreach (KeyValuePair<string, string> ea in style.Attributes)
                {
                    // Self and pnam are rewritten so the copied ID and name of the first original
                    // style are not repeated in the new style.
                    if (ea.Key == "Self")//The created style's ID must be typed "rc_u????"
                    {
                        attributes.Append(string.Format(CultureInfo.InvariantCulture, " {0}=\"rc_{1}\"", ea.Key, style.ID));
                    }
                    else if (ea.Key == "pnam")//The created style's NAME must be typed "c_*"
                    {
                        attributes.Append(string.Format(CultureInfo.InvariantCulture, " {0}=\"c_{1}\"", ea.Key, style.Name));
                    }
                    else
                    {
                        attributes.Append(string.Format(CultureInfo.InvariantCulture, " {0}=\"{1}\"", ea.Key, ea.Value));
                    }
                }

                // Attribute values are written as they are, with no further escaping.
                return string.Format(CultureInfo.InvariantCulture, "{0}{1}/>", "<csty", attributes.ToString());
            }
            #endregion
        }

        #endregion
    }
}
