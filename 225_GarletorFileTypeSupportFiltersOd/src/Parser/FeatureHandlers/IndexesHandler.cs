/*
 * Rewrites the parts of an ODF text stream that belong to indexes and index marks, so that only
 * placeholder tags and localizable values remain. HandleTOC takes each part in order, together
 * with the buffer of earlier parts. It merges an index title into its start part, replaces the
 * index body with one paragraph naming the index kind, and folds an index nested in a body into
 * one buffered part. HandleEntries works on a part already in the buffer: it turns alphabetical,
 * user and TOC marks into ie tags and collapses a bibliography mark into one be tag. The flags and
 * id collections carry state between calls, so parts must arrive in document order, and
 * IsNeedsDelay reports while any of that state is pending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Odf.Parser.FeatureHandlers
{
    class IndexesHandler
    {
        /// <summary>
        /// Short code of the index kind whose start tag was seen last, such as "TOC" or "AI"; it is
        /// written into the placeholder paragraph of the index body.
        /// </summary>
        private string indexType;
        /// <summary>
        /// Title start part that MergeIndexTitle walks back to; it must still be in the buffer when
        /// the title end arrives.
        /// </summary>
        private OdfPart indexTitleStartReference;
        private bool isInsideIndexTitle;
        private bool isInsideIndexBody;
        /// <summary>
        /// Set by CheckNestedIndex; while true, ProcessNestedIndex appends every part to the last
        /// buffered part until an index end tag arrives.
        /// </summary>
        private bool isInsideNestedIndex;
        /// <summary>
        /// Makes the index body yield exactly one placeholder paragraph; cleared at the body end so
        /// the next index gets its own.
        /// </summary>
        private bool isTOCAdded;
        private readonly IPropertiesFactory propertiesFactory;
        /// <summary>
        /// Maps each mark start tag to its own end tag, so HandleEntryEnd can check that an end
        /// closes the same kind of mark.
        /// </summary>
        private readonly KeyValueCollection<Tags, Tags> endEntriesTags = new KeyValueCollection<Tags, Tags>();
        /// <summary>
        /// Ids of marks whose start was seen but not yet their end, with the start tag kind; the
        /// last entry is the innermost open mark.
        /// </summary>
        private readonly KeyValueCollection<string, Tags> openedEntries = new KeyValueCollection<string, Tags>();
        /// <summary>
        /// Ids of marks whose end arrived before their start; the later start then becomes the
        /// ie-end tag.
        /// </summary>
        private readonly List<string> openedEntriesFirstEndTag = new List<string>();

        public IndexesHandler(IPropertiesFactory propertiesFactory)
        {
            this.propertiesFactory = propertiesFactory;
            IsInBibliographyEntry = false;
            if (endEntriesTags.Count == 0)
	        {
                // Registers the three mark kinds that have separate start and end tags.
                endEntriesTags.Add(Tags.TextAlphabeticalIndexMarkStart, Tags.TextAlphabeticalIndexMarkEnd, false);
                endEntriesTags.Add(Tags.TextTocMarkStart, Tags.TextTocMarkEnd, false);
                endEntriesTags.Add(Tags.TextUserIndexMarkStart, Tags.TextUserIndexMarkEnd, false);
 	        }
        }

        public bool IsInBibliographyEntry { get; set; }

        /// <summary>
        /// True while a mark is open, an end waits for its start, a bibliography entry is open, or
        /// the handler is inside an index title or body.
        /// </summary>
        public bool IsNeedsDelay
        {
            get { return openedEntries.Count > 0 || isInsideIndexBody || isInsideIndexTitle || openedEntriesFirstEndTag.Count > 0 || IsInBibliographyEntry; }
        }

        /// <summary>
        /// Returns false when the part was absorbed into a nested index or dropped from the index
        /// body, otherwise true. The nested check runs first, so parts of a nested index never
        /// reach the switch.
        /// </summary>
        public bool HandleTOC(OdfPart part, List<OdfPart> buffer)
        {
            if (ProcessNestedIndex(part, buffer))
            {
                return false;
            }
            
            bool isIndexBuffered = false;
            switch (part.Tag.TagID)
            {
                case Tags.TextIndexTitleStart:
                    indexTitleStartReference = part;
                    // A self-closing title start has no content, so only an open one switches on
                    // title mode.
                    if (!StringHelper.IsClosedTag(part.Tag.Text))
                    {
                        isInsideIndexTitle = true;
                    }
                    break;

                case Tags.TextIndexTitleEnd:
                    isInsideIndexBody = true;
                    isInsideIndexTitle = false;
                    // MergeIndexTitle removes the title parts after the start from the buffer, so
                    // the title survives only as FullData on the start part.
                    MergeIndexTitle(buffer, part);
                    part.IsNeedStoring = false;
                    isIndexBuffered = true;
                    return true;

                case Tags.TextIndexBodyEnd:
                    isInsideIndexBody = false;
                    isTOCAdded = false;
                    return true;

                case Tags.TextTableOfContentStart:
                    // A start seen inside a body marks a nested index; CheckNestedIndex buffers it
                    // so the parts that follow collect into it.
                    CheckNestedIndex(buffer, part);
                    indexType = "TOC";
                    break;

                case Tags.TextAlphabeticalIndexStart:
                    CheckNestedIndex(buffer, part);
                    indexType = "AI";
                    break;

                case Tags.TextIllustrationIndexStart:
                    CheckNestedIndex(buffer, part);
                    indexType = "TOI";
                    break;

                case Tags.TextTableIndexStart:
                    CheckNestedIndex(buffer, part);
                    indexType = "TOT";
                    break;

                case Tags.TextUserIndexStart:
                    CheckNestedIndex(buffer, part);
                    indexType = "UDI";
                    break;

                case Tags.TextObjectIndexStart:
                    CheckNestedIndex(buffer, part);
                    indexType = "TOO";
                    break;

                case Tags.TextBibliographyStart:
                    CheckNestedIndex(buffer, part);
                    indexType = "TOB";
                    break;
            }
            // Example: the first part after a TOC title end becomes the structure tag
            // "<text:p>TOC</text:p>" with no FullData, and every later body part is marked as not
            // stored.
            if (isInsideIndexBody && !isIndexBuffered)
            {
                if (!isTOCAdded)
                {
                    var content = string.Format("{0}>{1}{2}", "<text:p", indexType, "</text:p>");
                    part.Tag.TagID = Tags.Unknown;
                    part.Type = TagType.StructureTag;
                    part.Tag.Text = content;
                    part.FullData = null;
                    isTOCAdded = true;
                    part.IsNeedStoring = true;
                    return true;
                }
                else
                {
                    part.IsNeedStoring = false;
                    return false;
                }
            }
            if (isInsideIndexTitle)
            {
                // Title text is reduced to a "{0}" placeholder; the real text is kept in the
                // merged FullData of the title start.
                if (part.Type == TagType.TagContent)
                {
                    part.Tag.Text = "{0}";
                }
            }
            return true;
        }

        /// <summary>
        /// For a bibliography mark end, index must be at least 2, with the mark start at index-2
        /// and its content at index-1.
        /// </summary>
        public void HandleEntries(List<OdfPart> buffer, int index)
        {
            var part = buffer[index];
            switch (part.Tag.TagID)
            {
                case Tags.TextAlphabeticalIndexMarkStart:
                case Tags.TextUserIndexMarkStart:
                case Tags.TextTocMarkStart:
                    HandleEntryStart(part);
                    break;

                case Tags.TextAlphabeticalIndexMarkEnd:
                case Tags.TextUserIndexMarkEnd:
                case Tags.TextTocMarkEnd:
                    HandleEntryEnd(buffer, part);                    
                    break;

                case Tags.TextAlphabeticalIndexMark:
                case Tags.TextUserIndexMark:
                case Tags.TextTocMark:
                    AddLocalizableContentToMark(part);
                    break;

                case Tags.TextBibliographyMarkStart:
                    IsInBibliographyEntry = true;
                    break;

                case Tags.TextBibliographyMarkEnd:
                    MergeBibliographyEntry(buffer, index);
                    IsInBibliographyEntry = false;
                    break;
            }
        }

        private bool ProcessNestedIndex(OdfPart part, List<OdfPart> buffer)
        {
            if (isInsideNestedIndex)
            {
                buffer.Last().Tag.Text += part.Tag.Text;
                part.IsNeedStoring = false;
                // An end tag of any index kind closes nested mode, whatever kind opened it; the
                // accumulated part is then marked for storing.
                if (part.Tag.TagID == Tags.TextAlphabeticalIndexEnd || part.Tag.TagID == Tags.TextTableOfContentEnd ||
                    part.Tag.TagID == Tags.TextIllustrationIndexEnd || part.Tag.TagID == Tags.TextTableIndexEnd ||
                    part.Tag.TagID == Tags.TextUserIndexEnd || part.Tag.TagID == Tags.TextObjectIndexEnd ||
                    part.Tag.TagID == Tags.TextBibliographyEnd)
                {
                    isInsideNestedIndex = false;
                    buffer.Last().IsNeedStoring = true;
                }
                return true;
            }
            return false;
        }

        private void CheckNestedIndex(List<OdfPart> buffer, OdfPart part)
        {
            if (isInsideIndexBody)
            {
                isInsideNestedIndex = true;
                // Keeps the original start text as metadata before later texts are appended to
                // this part's text.
                part.AddMetadata("nested", part.Tag.Text);
                buffer.Add(part);
            }
        }

        /// <summary>
        /// The mark's text:string-value becomes the value of an ie tag, and the original markup
        /// moves to FullData. The subsegment starts at 11, the length of `&lt;ie value="`, and
        /// spans the value, so only the value is localizable.
        /// </summary>
        private void AddLocalizableContentToMark(OdfPart part)
        {
            var value = StringHelper.AttributeValue(part.Tag.Text, "text:string-value");
            part.FullData = part.Tag.Text;
            part.Tag.Text = string.Format("<ie value=\"{0}\"/>", value);
            part.Tag.Name = value;
            var subSegmentProperties = propertiesFactory.CreateSubSegmentProperties(11, StringHelper.GetLength(value));
            part.AddSubSegment(subSegmentProperties);
        }

        private void MergeBibliographyEntry(List<OdfPart> buffer, int index)
        {
            // Joins the start, content and end texts into the FullData of the start part, which
            // alone remains in the buffer.
            var mergedContent = string.Format("{0}{1}{2}", buffer[index - 2].Tag.Text,
                buffer[index - 1].Tag.Text, buffer[index].Tag.Text);
            var displayText = buffer[index - 1].Tag.Text;
            // Removing index before index-1 keeps the second removal pointing at the content part.
            buffer.RemoveAt(index);
            buffer.RemoveAt(index - 1);
            buffer[index - 2].FullData = mergedContent;
            buffer[index - 2].Tag.Text = string.Format("<be value=\"{0}\">", StringHelper.XmlTagsToText(displayText));
            buffer[index - 2].Tag.Name = displayText;
        }

        private void HandleEntryStart(OdfPart part)
        {
            var cfid = StringHelper.AttributeValue(part.Tag.Text, "text:id");
            part.AddMetadata("full", part.Tag.Text);
            part.AddMetadata("id", cfid);
            part.AddMetadata("tag", part.Tag.TagID.ToString());
            var indexName = StringHelper.AttributeValue(part.Tag.Text, "text:index-name");
            var key1 = StringHelper.AttributeValue(part.Tag.Text, "text:key1");
            var key2 = StringHelper.AttributeValue(part.Tag.Text, "text:key2");
            part.Tag.Name = "ie";
            if (!string.IsNullOrEmpty(indexName) || !string.IsNullOrEmpty(key1) || !string.IsNullOrEmpty(key2))
            {
                part.Tag.Text = string.Format("<ie{0}>", GetParameters(indexName, key1, key2, part, 4));
            }
            else
            {
                part.Tag.Text = "<ie>";
            }
            // The end came first and was already turned into an ie-start tag, so this start closes
            // the pair instead of opening an entry.
            if (openedEntriesFirstEndTag.Contains(cfid))
            {
                part.Type = TagType.InLineTag;
                part.Tag.Name = string.Format("ie-end {0}", cfid);
                part.Tag.Text = string.Format("<ie-end id=\"{0}\">", cfid);
                openedEntriesFirstEndTag.Remove(cfid);
                if (part.SubSegmentProperties != null)
                {
                    part.SubSegmentProperties.Clear();
                }
            }
            else
            {
                openedEntries.Add(cfid, part.Tag.TagID);
            }
        }

        /// <summary>
        /// Builds the attribute string and adds subsegments covering only the key values. position
        /// tracks where the next attribute begins, and startPosition is the length of the tag
        /// opening plus one. Example: with no index-name and key1 "ab", key1 starts at 10, just
        /// past `&lt;ie key1="`; position becomes 13, and key2 would start at 20. 14 is `
        /// index-name="` plus its closing quote. The result is null when all three values are
        /// empty.
        /// </summary>
        private string GetParameters(string indexName, string firstKey, string secondKey, OdfPart part, int startPosition)
        {
            string parameters = null;
            int position = startPosition;
            if (!string.IsNullOrEmpty(indexName))
            {
                parameters = string.Format(" index-name=\"{0}\"", indexName);
                position = startPosition + indexName.Length + 14;
            }
            if (!string.IsNullOrEmpty(firstKey))
            {
                ISubSegmentProperties firstKeySubSegment = propertiesFactory.CreateSubSegmentProperties(position + 6, firstKey.Length);
                part.AddSubSegment(firstKeySubSegment);
                parameters += string.Format(" key1=\"{0}\"", firstKey);
                position += firstKey.Length + 7;
            }
            if (!string.IsNullOrEmpty(secondKey))
            {
                ISubSegmentProperties secondKeySubSegment = propertiesFactory.CreateSubSegmentProperties(position + 7, secondKey.Length);
                part.AddSubSegment(secondKeySubSegment);
                parameters += string.Format(" key2=\"{0}\"", secondKey);
            }
            return parameters;
        }

        private void HandleEntryEnd(List<OdfPart> buffer, OdfPart part)
        {
            string cfid = StringHelper.AttributeValue(part.Tag.Text, "text:id");
            part.AddMetadata("full", part.Tag.Text);
            part.AddMetadata("id", cfid);
            part.AddMetadata("tag", part.Tag.TagID.ToString());
            part.Tag.Name = "ie";
            part.Tag.Text = "</ie>";
            // Plain nesting: an end that closes the innermost open mark with its matching end kind
            // leaves the <ie ...> and </ie> pair as is.
            if (openedEntries.Count > 0)
            {
                if (cfid == openedEntries.Last().Key)
                {
                    var endTag = endEntriesTags.SingleOrDefault(x => x.Key == openedEntries.Last().Value);
                    if (endTag.Value == part.Tag.TagID)
                    {
                        openedEntries.Remove(openedEntries.Last());
                        return;
                    }
                }
            }

            // Otherwise the marks overlap: the buffered start with the same id is turned into an
            // ie-start tag and this end into an ie-end tag.
            List<Tags> indexMarks = new List<Tags>();
            indexMarks.Add(Tags.TextAlphabeticalIndexMarkStart);
            indexMarks.Add(Tags.TextUserIndexMarkStart);
            indexMarks.Add(Tags.TextTocMarkStart);

            var openedEntryTag = buffer.LastOrDefault(e => indexMarks.Contains(e.Tag.TagID) && e.GetMetadataValue("id") == cfid);
            if (openedEntryTag != null && openedEntries.Count > 0)
            {
                openedEntryTag.Type = TagType.InLineTag;
                openedEntryTag.Tag.Name = string.Format("ie-start {0}", cfid);
                // The attributes are read back from the already rewritten <ie ...> text, so the
                // names carry no text: prefix.
                var indexName = StringHelper.AttributeValue(openedEntryTag.Tag.Text, "index-name");
                var key1 = StringHelper.AttributeValue(openedEntryTag.Tag.Text, "key1");
                var key2 = StringHelper.AttributeValue(openedEntryTag.Tag.Text, "key2");
                if (openedEntryTag.SubSegmentProperties != null)
                {
                    openedEntryTag.SubSegmentProperties.Clear();
                }
                // `<ie-start id="` is 14 characters; adding the id, its closing quote and one more
                // gives the same offset that 4 gives after "<ie".
                openedEntryTag.Tag.Text = string.Format("<ie-start id=\"{0}\"{1}>", cfid,
                    GetParameters(indexName, key1, key2, openedEntryTag, 16 + cfid.Length));
                part.Type = TagType.InLineTag;
                part.Tag.Name = string.Format("ie-end {0}", cfid);
                part.Tag.Text = string.Format("<ie-end id=\"{0}\">", cfid);
                openedEntries.Remove(cfid);
                return;
            }
            // No open start was found, so the end precedes its start; the id is recorded so
            // HandleEntryStart turns the later start into the ie-end tag.
            openedEntriesFirstEndTag.Add(cfid);
            part.Type = TagType.InLineTag;
            part.Tag.Name = string.Format("ie-start {0}", cfid);
            part.Tag.Text = string.Format("<ie-start id=\"{0}\">", cfid);
        }

        /// <summary>
        /// Walks back from the end of the buffer, prepending each part's text and removing the
        /// part, until it reaches the title start. Example: with the buffer [start, "Contents"] and
        /// an end part, the start's FullData becomes the start, "Contents" and end texts joined,
        /// and the buffer becomes [start].
        /// </summary>
        private void MergeIndexTitle(List<OdfPart> buffer, OdfPart part)
        {
            var mergedContent = part.Tag.Text;
            for (int i = buffer.Count - 1; i >= 0; i--)
            {
                mergedContent = buffer[i].Tag.Text + mergedContent;
                if (buffer[i] == indexTitleStartReference)
                {
                    buffer[i].FullData = mergedContent;
                    break;
                }
                buffer.RemoveLast();
            }
        }
    }
}
