/*
 * Rewrites cross-reference and reference-mark pseudo-tags in the writer's part buffer into ODF
 * text elements. Paired xr-set tags become reference-mark start and end elements. Inline tags are
 * dispatched by the tag name before their first space: either to a reference element built from a
 * lookup table, or to reference-mark handling. Start and end marks share the openedXref list
 * across calls, so an xr-start must be processed before its matching xr-end. Each rewritten part
 * is flagged ready to write.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;
using Garletor.FileTypeSupport.Filters.Odf.Resources.Odt;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.Odf.Writer.FeatureHandlers
{
    internal class XRHandler
    {
        /// <summary>
        /// Maps each source tag name to the ODF start-tag prefix and the closing tag it becomes.
        /// Footnote and endnote references both map to note-ref.
        /// </summary>
        private Dictionary<string, KeyValuePair<string, string>> xrefTags;
        /// <summary>
        /// Names of marks opened by xr-start and not yet closed by xr-end.
        /// </summary>
        private List<string> openedXref = new List<string>();

        public XRHandler()
        {
            xrefTags = new Dictionary<string, KeyValuePair<string, string>>
                           {
                               { "<xr", new KeyValuePair<string, string>("<text:reference-ref", "</text:reference-ref>") },
                               { "<xr-bookmark", new KeyValuePair<string, string>("<text:bookmark-ref", "</text:bookmark-ref>") },
                               { "<xr-footnote", new KeyValuePair<string, string>("<text:note-ref", "</text:note-ref>") },
                               { "<xr-endnote", new KeyValuePair<string, string>("<text:note-ref", "</text:note-ref>") },
                               { "<xr-sequence", new KeyValuePair<string, string>("<text:sequence-ref", "</text:sequence-ref>") },
                           };
        }

        internal void HandleTagPairStart(WriterPart part)
        {
            if (part.TagContent.StartsWith("<xr-set "))
            {
                string markName = StringHelper.AttributeValue(part.TagContent, "name");
                part.TagContent = string.Format("{0} {1}=\"{2}\" />", "<text:reference-mark-start", "text:name", markName);
                part.IsReadyToWrite = true;
            }
        }

        internal void HandleTagPairEnd(WriterPart part)
        {
            if (part.TagContent.StartsWith("</xr-set "))
            {
                string markName = StringHelper.AttributeValue(part.TagContent, "name");
                part.TagContent = string.Format("{0} {1}=\"{2}\" />", "<text:reference-mark-end", "text:name", markName);
                part.IsReadyToWrite = true;
            }
        }

        internal void HandleInlineTag(List<WriterPart> buffer, int index)
        {
            WriterPart part = buffer[index];
            // A tag with no space, and so no attributes, is left unchanged.
            int wIndex = part.TagContent.IndexOf(' ');
            if (wIndex != -1)
            {
                string pureTag = part.TagContent.Substring(0, wIndex);
                KeyValuePair<string, string> tags;
                if (xrefTags.TryGetValue(pureTag, out tags))
                {
                    this.HandleXRefs(buffer, index, tags.Key, tags.Value);
                    return;
                }

                // Tag names missing from the table, such as xr-start or xr-end, fall through to
                // reference-mark handling.
                this.HandleReferenceMark(part);
            }
        }

        private void HandleXRefs(List<WriterPart> buffer, int index, string startTag, string endTag)
        {
            WriterPart currentPart = buffer[index];
            string markName = StringHelper.AttributeValue(currentPart.TagContent, "name");
            string refType = StringHelper.AttributeValue(currentPart.TagContent, "type");
            // This is null when the metadata has no text key and empty when the key holds null.
            // Both cases produce a self-closing element below.
            string text = currentPart.Metadata.ContainsKey("text") ? (currentPart.Metadata["text"] ?? string.Empty) : null;
            // For example, type page and name R1 give <text:reference-ref
            // text:reference-format="page" text:ref-name="R1">. The type "as page style" omits the
            // format attribute entirely.
            string refFormat = refType == "as page style" ? string.Empty : string.Format(" {0}=\"{1}\"", "text:reference-format", refType);
            currentPart.TagContent = string.Format("{0} {1} {2}=\"{3}\"", startTag, refFormat, "text:ref-name", markName);
            currentPart.IsReadyToWrite = true;
            if (string.IsNullOrEmpty(text))
            {
                currentPart.TagContent += " />";
                return;
            }

            currentPart.TagContent += ">";
            WriterPart textPart = new WriterPart(TagType.StructureTag, text);
            textPart.IsReadyToWrite = true;
            textPart.IsNeedsProcessing = false;

            // insert text after part
            buffer.Insert(index + 1, textPart);
            WriterPart endTagPart = new WriterPart(TagType.InLineTag, endTag);
            endTagPart.IsReadyToWrite = true;
            endTagPart.IsNeedsProcessing = false;

            // insert end tag for xrefs with text part
            buffer.Insert(index + 2, endTagPart);
        }

        private void HandleReferenceMark(WriterPart part)
        {
            string designTagName = null;
            if (part.TagContent.StartsWith("<xr-set"))
            {
                designTagName = "<text:reference-mark";
            }
            else if (part.TagContent.StartsWith("<xr-start"))
            {
                designTagName = "<text:reference-mark-start";
                this.openedXref.Add(StringHelper.AttributeValue(part.TagContent, "name"));
            }
            else if (part.TagContent.StartsWith("<xr-end"))
            {
                designTagName = "<text:reference-mark-end";
                string markName = StringHelper.AttributeValue(part.TagContent, "name");
                // An end tag with no open start of the same name throws. Remove drops only the
                // first matching entry, so a name started twice needs two ends.
                if (this.openedXref.Contains(markName))
                {
                    this.openedXref.Remove(markName);
                }
                else
                {
                    throw new FileTypeSupportException(OdtStringResources.Error_XRtagsPlacedIncorrectly);
                }
            }

            // Any other tag leaves designTagName null, and the part stays untouched.
            if (designTagName != null)
            {
                string markName = StringHelper.AttributeValue(part.TagContent, "name");
                part.TagContent = string.Format("{0} {1}=\"{2}\" />", designTagName, "text:name", markName);
                part.IsReadyToWrite = true;
            }
        }
    }
}
