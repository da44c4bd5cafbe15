/*
 * Handling with complex fields and also simple fields. Simple field can contain result of complex field so we need to handle
 * both simple and complex fields correctly.
 */

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.BilingualWorkbench.Common;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using Text = DocumentFormat.OpenXml.Wordprocessing.Text;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.FeatureHandlers
{
    /// <summary>
    /// A class providing functionality to handle with fields.
    /// </summary>
    public static class FieldsHandler
    {
        /// <summary>
        /// Handles the fields in the specified collection.
        /// </summary>
        /// <remarks>
        /// This method does not add ID/space metadata to the <see cref="Run"/> instances created for the field because the format of the simple field and
        /// the complex field can be changed in the target file during translation because of re-ordering of the words in the sentence (during translation 
        /// process the words are re-ordered and translated so it is possible that also fields will be re-ordered even if we will prevent re-ordering of
        /// tags, especially start and ending tags).
        /// During preparing the translated package we will determine the whole field from the original and we will take the formatting.
        /// Such formatting can be then used for multiple occurences of the fields and completely different structure for fields than in the original 
        /// will be also preserved (because of the re-ordering).
        /// </remarks>
        /// <param name="elements">The elements.</param>
        public static void Handle(IList<OpenXmlElement> elements)
        {
            var idx = -1;
            var isIgnoredMarker = false;
            // Handled elements are replaced in place, and a field range collapses to one element,
            // so the index stays valid and the loop rechecks the count.
            while ((++idx) < elements.Count)
            {
                var actualRun = elements[idx] as Run;
                if (actualRun != null)
                {
                    // Runs between a sub-segment start mark and its end mark are left untouched,
                    // including any fields inside them.
                    if (!isIgnoredMarker && OpenXmHelper.IsSubSegmentStartMark(actualRun))
                    {
                        isIgnoredMarker = true;
                    }
                    else if (isIgnoredMarker && OpenXmHelper.IsSubSegmentEndMark(actualRun))
                    {
                        isIgnoredMarker = false;
                    }
                    else if (!isIgnoredMarker && IsBeginFieldChar(actualRun))
                    {
                        var beginCharIndex = idx;
                        var endCharIndex = GetEndFieldCharIndex(elements, beginCharIndex);

                        // found the complex field's range...
                        if (endCharIndex != -1)
                        {
                            var run = HandleFieldRange(elements, beginCharIndex, endCharIndex);
                            OpenXmHelper.AddSourceStartMetadata(run, elements[beginCharIndex]);
                            OpenXmHelper.AddSourceEndMetadata(run, elements[endCharIndex]);
                            // The whole begin-to-end range becomes a single placeholder run; the
                            // metadata is read from the begin and end elements before they are
                            // replaced or removed.
                            elements[beginCharIndex] = run;
                            Helper.RemoveRange(elements, beginCharIndex + 1, endCharIndex);
                        }
                    }
                    continue;
                }
                var actualSdtRun = elements[idx] as SdtRun;
                if (actualSdtRun != null)
                {
                    var run = HandleSdtRun(actualSdtRun);
                    OpenXmHelper.AddSourceStartMetadata(run, actualSdtRun);
                    OpenXmHelper.AddSourceEndMetadata(run, actualSdtRun);
                    elements[idx] = run;                    
                    continue;
                }
                var actualSimpleField = elements[idx] as SimpleField;
                if (actualSimpleField != null)
                {
                    var run = HandleSimpleField(actualSimpleField);
                    OpenXmHelper.AddSourceStartMetadata(run, actualSimpleField);
                    OpenXmHelper.AddSourceEndMetadata(run, actualSimpleField);
                    elements[idx] = run;
                }
            }
        }  

        private static Run HandleSimpleField(SimpleField simpleField)
        {
            string fldValue = null;
            // The first word of the instruction is the field name; the text between the first pair
            // of double quotes after it, if any, becomes the value.
            var fldName = simpleField.Instruction.Value.Trim();
            var whiteSpaceIdx = fldName.IndexOf(' ');
            if (whiteSpaceIdx != -1)
            {
                fldName = fldName.Substring(0, whiteSpaceIdx);
                var str = simpleField.Instruction.Value.Trim(); // DocPart 'pageNo' fldArgs='0'
                str = str.Substring(whiteSpaceIdx + 1); // fldArgs="0"
                var fldValueStartIdx = str.IndexOf('"');
                if (fldValueStartIdx != -1)
                {
                    var fldValueEndIdx = str.IndexOf('"', fldValueStartIdx + 1);
                    if (fldValueEndIdx != -1)
                    {
                        fldValue = StringHelper.Cut(str, fldValueStartIdx, fldValueEndIdx);
                    }
                }
            }
            var fldStartTag = new StringBuilder("<");
            fldStartTag.Append("simple-field");
            fldStartTag.AppendFormat(" name=\"{0}\"", fldName);
            string placeHolder;
            if (!string.IsNullOrEmpty(fldValue))
            {
                fldStartTag.AppendFormat(" value=\"{0}\"", fldValue);
                // The placeholder shows the value when there is one, otherwise the generic
                // "simple-field" text.
                placeHolder = fldValue;
            }
            else
            {
                placeHolder = "simple-field";
            }
            fldStartTag.Append(">");
            return OpenXmHelper.CreatePlaceholderRun(placeHolder, fldStartTag.ToString());
        }

        private static Run HandleFieldRange(IList<OpenXmlElement> elements, int beginCharIndex, int endCharIndex)
        {
            var fldValue = new StringBuilder();
            string fldName = null;
            // Begin and end marks are excluded; any runs with Text in between are joined to form
            // the value.
            for (var idx = beginCharIndex + 1; idx < endCharIndex; idx++)
            {
                var run = elements[idx] as Run;
                if (run != null)
                {
                    var text = run.GetFirstChild<Text>();
                    if (text != null)
                    {
                        fldValue.Append(text.Text);
                    }
                    // Only the first field code found gives the name, cut at its first space, for
                    // example "PAGE" from "PAGE  \* MERGEFORMAT".
                    if (fldName == null)
                    {
                        var fldCode = run.GetFirstChild<FieldCode>();
                        if (fldCode != null)
                        {
                            fldName = fldCode.Text.Trim(); // for example, PAGE  \* MERGEFORMAT
                            var whiteSpaceIdx = fldName.IndexOf(' ');
                            if (whiteSpaceIdx != -1)
                            {
                                fldName = fldName.Substring(0, whiteSpaceIdx);
                            }
                        }
                    }
                }
            }

            // The displayed placeholder prefers the value, then the name, then the generic "field"
            // text.
            string placeHolder = "field";            
            var fldStartTag = new StringBuilder("<");
            fldStartTag.Append("field");
            if (!string.IsNullOrEmpty(fldName))
            {
                fldStartTag.AppendFormat(" name=\"{0}\"", fldName);
                placeHolder = fldName;
            }
            if (fldValue.Length > 0)
            {
                fldStartTag.AppendFormat(" value=\"{0}\"", fldValue.ToString());
                placeHolder = fldValue.ToString();
            }
            fldStartTag.Append(">");
            return OpenXmHelper.CreatePlaceholderRun(placeHolder, fldStartTag.ToString());            
        }

        private static bool IsBeginFieldChar(Run run)
        {
            if (run == null)
            {
                return false;
            }
            var fldChar = run.GetFirstChild<FieldChar>();
            return fldChar != null && fldChar.FieldCharType == FieldCharValues.Begin;            
        }

        private static bool IsEndFieldChar(Run run)
        {
            var fldChar = run.GetFirstChild<FieldChar>();
            return fldChar != null && fldChar.FieldCharType == FieldCharValues.End;
        }

        private static int GetEndFieldCharIndex(IList<OpenXmlElement> elements, int startIndex)
        {
            // Nested fields are not counted, so the first end mark after the start closes the
            // range.
            while ((++startIndex) < elements.Count)
            {
                var actualRun = elements[startIndex] as Run;
                if (actualRun != null && IsEndFieldChar(actualRun))
                {
                    return startIndex;
                }
            }
            return -1;
        }

        private static Run HandleSdtRun(SdtRun sdtRun)
        {
            var sdtContentRun = sdtRun.GetFirstChild<SdtContentRun>();
            if (sdtContentRun != null)
            {
                var elements = sdtContentRun.Elements().ToList();
                var idx = -1;

                while ((++idx) < elements.Count)
                {
                    var actualRun = elements[idx] as Run;

                    // Only the first complex field inside the content control is turned into a
                    // placeholder; everything else in the control is dropped.
                    if (IsBeginFieldChar(actualRun))
                    {
                        var beginCharIndex = idx;
                        var endCharIndex = GetEndFieldCharIndex(elements, beginCharIndex);

                        // Unlike the main loop, an unclosed field inside a content control is
                        // treated as an error.
                        if (endCharIndex == -1)
                        {
                            // no closing element was found...the document could be corrupted!
                            throw new InvalidOperationException("Field doesn't contain closing 'FieldCharValues.End' element!");
                        }

                        // found the complex field's range...
                        return HandleFieldRange(elements, beginCharIndex, endCharIndex);                        
                    }
                }
                const string sdtTagName = "sdt-element";
                // The control's whole inner text is written into the tag value as it is, without
                // escaping.
                var sdtElement = string.Format("<{0} value=\"{1}\">", sdtTagName, sdtContentRun.InnerText);
                return OpenXmHelper.CreatePlaceholderRun(sdtTagName, sdtElement);
            }
            // A content control without run content cannot be shown as a placeholder, so this is
            // an error.
            throw new InvalidOperationException("SdtRun doesn't contain 'SdtContentRun' child element.");
        }
    }
}
