using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;
using Garletor.FileTypeSupport.Filters.Odf.Parser;
using Garletor.FileTypeSupport.Filters.Odf.Parser.Feeder;
using Garletor.FileTypeSupport.Filters.Odf.Parser.StyleManager;
using System;
using System.Collections.Generic;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.Odf.Writer
{
    /// <summary>
    /// Adds new style definitions and font declarations to the styles/content file of ODF package
    /// </summary>
    public class StylesUpdater
    {
        #region fields
        private string fileName;
        private Dictionary<UserFormattingType, string> customStyles;
        private Dictionary<string, bool> fontList;
        private int styleIndex;
        private OdfSubFileInfo subFileInfo;

        private string forwardNotice;
        private string backwardNotice;

        private bool isInBackward;
        private bool isInForward;
        #endregion

        #region constructor
        /// <summary>
        /// Initializes a new instance of the StylesUpdater class
        /// </summary>
        /// <param name="fileName">Sets the full name of the file (styles.xml or content.xml) to update</param>
        public StylesUpdater(string fileName, OdfSubFileInfo subFileInfo)
        {
            this.fileName = fileName;
            // -1 means no style has been created yet. UpdateStyles and AddNewStyle both rely on
            // this sentinel.
            styleIndex = -1;
            customStyles = new Dictionary<UserFormattingType, string>();
            fontList = new Dictionary<string, bool>();
            this.subFileInfo = subFileInfo;
        }
        #endregion

        #region properties
        public string ForwardNotice { set { forwardNotice = value; } }
        public string BackwardNotice { set { backwardNotice = value; } }
        #endregion

        #region public methods
        /// <summary>
        /// Adds a new style definition to the styles/content file for the specified formatting
        /// </summary>
        /// <param name="formattingType">Specifies the formatting for which a new custom style will be added</param>
        /// <param name="styleManager">Provides information about the all styles defined in the file</param>
        /// <param name="stylePrefix">Used when creating a new style name e.g. 'T' for texts and 'F' for frames</param>
        /// <returns>The newly created style name</returns>
        public string AddNewStyle(UserFormattingType formattingType, StylesManager styleManager, string stylePrefix)
        {
            string styleName;

            // TryGetValue leaves styleName null when the formatting is unknown. Repeated requests
            // for the same formatting therefore return the same name.
            customStyles.TryGetValue(formattingType, out styleName);
            if (String.IsNullOrEmpty(styleName))
            {
                // no style found for specified formattting; the next number is at least 1, so the
                // first call (styleIndex -1) takes it as it is
                styleIndex = Math.Max(styleIndex + 1, styleManager.GetNextStyleNumber(stylePrefix));
                styleName = stylePrefix + styleIndex.ToString();
                customStyles.Add(formattingType, styleName);
            }
            return styleName;
        }

        /// <summary>
        /// Adds a font to the fontlist if the font does not yet exist
        /// </summary>
        /// <param name="fontName">Contains the name of the font to check</param>
        /// <param name="styleManager">Contains all information about the fonts contained in the file</param>
        public void CheckFontNeedsToBeAdded(string fontName, StylesManager styleManager)
        {
            // Fonts already declared in the file, or already queued, are skipped, so each font is
            // declared once. The dictionary is used only as a set.
            if (!styleManager.IsKnownFont(fontName) && !fontList.ContainsKey(fontName))
            {
                fontList.Add(fontName, true);
            }
        }
        /// <summary>
        /// updates the content (or styles) file with previously added style definitions and font declarations 
        /// </summary>
        public void UpdateStyles()
        {
            // If no style, font or notice has been requested, the file is left untouched.
            if (styleIndex == -1 && fontList.Count == 0 && forwardNotice == null && backwardNotice == null) return;

            // copy original file
            string tmpFileName = fileName + "_";
            // File.Copy does not overwrite, so this throws if a file with the "_" suffix already
            // exists. The copy is deleted only when the rewrite finishes without an exception.
            File.Copy(fileName, tmpFileName);

            // Opening the writer truncates the original file, which is why parsing reads from the
            // copy.
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                using (StreamFeeder feeder = new StreamFeeder(tmpFileName))
                {
                    ITagParser parser = new TagParser(feeder, subFileInfo)
                    {
                        IgnoreSpace = false
                    };
                    while (parser.Next())
                    {
                        // Only the single token that directly follows a notice start tag is
                        // replaced by the notice text, and that token is dropped; with no notice set
                        // the token is copied unchanged. The flag is then cleared, so any later tokens
                        // are copied unchanged.
                        if (isInBackward)
                        {
                            writer.Write(backwardNotice ?? parser.ParsedText);
                            isInBackward = false;
                        }
                        else if (isInForward)
                        {
                            writer.Write(forwardNotice ?? parser.ParsedText);
                            isInForward = false;
                        }
                        else
                        {
                            switch (parser.TagID)
                            {
                                case Tags.FontDeclarationEnd:
                                    // The switch runs before the tag text is written, so the new
                                    // font declarations land inside the element, just ahead of its
                                    // closing tag.
                                    WriteAdditionalFonts(writer);
                                    break;
                                case Tags.OfficeAutomaticStylesEnd:
                                    // This inserts the styles just before the closing tag, inside
                                    // the automatic-styles element.
                                    WriteAdditionalStyles(writer);
                                    break;
                                case Tags.OfficeAutomaticStylesStart:
                                    // A self-closing automatic-styles tag has no end tag that
                                    // could trigger the insertion, so it is written as an
                                    // open/close pair with the new styles between them.
                                    if (parser.ParsedText.EndsWith("/>"))
                                    {
                                        writer.Write("<office:automatic-styles>");
                                        WriteAdditionalStyles(writer);
                                        writer.Write("</office:automatic-styles>");
                                        // This skips writing the original self-closing text, which
                                        // would otherwise duplicate the element.
                                        continue;
                                    }
                                    break;
                                case Tags.FootnoteContinuationNoticeBackwardStart:
                                    isInBackward = true;
                                    break;
                                case Tags.FootnoteContinuationNoticeBackwardEnd:
                                    isInBackward = false;
                                    break;
                                case Tags.FootnoteContinuationNoticeForwardStart:
                                    isInForward = true;
                                    break;
                                case Tags.FootnoteContinuationNoticeForwardEnd:
                                    isInForward = false;
                                    break;
                            }

                            writer.Write(parser.ParsedText);
                        }
                    }
                }
            }
            // delete temporary file
            File.Delete(tmpFileName);
        }
        #endregion

        #region private methods
        /// <summary>
        /// Writes all new style definitions to the content (or styles) file
        /// </summary>
        /// <param name="writer">Offers access to the output file stream</param>
        private void WriteAdditionalStyles(StreamWriter writer)
        {
            foreach (KeyValuePair<UserFormattingType, string> kvp in customStyles)
            {
                UserFormattingType formattingType = kvp.Key;
                // The style definition is a format string whose {0} receives the generated style
                // name.
                string styleDef = String.Format(formattingType.GetStyleDefinition(), kvp.Value);
                writer.Write(styleDef);
            }
        }
        /// <summary>
        /// Writes all new font declarations to the content (or styles) file
        /// </summary>
        /// <param name="writer">Offers access to the output file stream</param>
        private void WriteAdditionalFonts(StreamWriter writer)
        {
            foreach (KeyValuePair<string, bool> kvp in fontList)
            {
                // The font name is written verbatim both as the style name and, in single quotes,
                // as the font family.
                string font = $"<style:font-face style:name=\"{kvp.Key}\" svg:font-family=\"'{kvp.Key}'\"/>";
                writer.Write(font);
            }
        }
        #endregion
    }
}
