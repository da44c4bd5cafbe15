/*
 * Holds the buffer from an open note start until the first break after that note ends, then
 * relocates every complete note. CheckState drives the delay: NoteStart sets it, NoteEnd marks the
 * note closed, and only a break seen outside a note lifts it, so a break inside the note body does
 * not release the buffer early. MoveTags then cuts each note out, leaves a numbered reference
 * where it stood, and reinserts the renamed body further on.
 */
using System.Collections.Generic;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser.FeatureHandlers
{
    /// <summary>
    /// Moves each note's body out of its paragraph, to just before the paragraph's next break or structure, and
    /// leaves a &lt;notereferenceN/&gt; placeholder in its place; the body is framed by &lt;noteN&gt; and &lt;/note&gt;
    /// structure tags, the note's own markup kept in the metadata. The writer moves it back. Numbering continues
    /// across calls.
    /// </summary>
    internal sealed class NotesHandler : IParserFeatureHandler
    {
        private readonly List<IcmlParts> list;
        private bool needDelayForNote;
        private bool insideNote;
        /// <summary>
        /// Never reset, so note numbers keep rising for the whole life of the handler.
        /// </summary>
        private int noteCounter;

        public NotesHandler(List<IcmlParts> list)
        {
            this.list = list;
        }

        public bool NeedDelay
        {
            get { return needDelayForNote; }
        }

        public void CheckState(IcmlParts item)
        {
            // Only the opening form of NoteStart counts; a part that is not level-open does not
            // start a note.
            if (item.Tag.IcmlTag == IcmlTags.NoteStart && item.IsLevelOpen)
            {
                insideNote = true;
                needDelayForNote = true;
            }
            else if (item.Tag.IcmlTag == IcmlTags.NoteEnd)
            {
                insideNote = false;
            }
            else if (needDelayForNote && !insideNote && item.IsBreak())
            {
                needDelayForNote = false;
            }
        }

        public void MoveTags(bool isEnded)
        {
            for (int start = 0; start < list.Count; start++)
            {
                if (list[start].Tag.IcmlTag != IcmlTags.NoteStart || !list[start].IsLevelOpen)
                {
                    continue;
                }

                int end = start + 1;
                while (end < list.Count && list[end].Tag.IcmlTag != IcmlTags.NoteEnd)
                {
                    end++;
                }
                // Without a matching end, the rest of the buffer is left as it is.
                if (end == list.Count)
                {
                    return;
                }

                noteCounter++;
                // GetRange copies references, not parts, so renaming body[0] and the last element
                // changes the same parts that stay in the list until RemoveRange. For example, a
                // start at 4 and an end at 7 give a body of four parts.
                var body = list.GetRange(start, end - start + 1);
                IcmlParts noteStart = body[0];
                noteStart.SetMetaData("FullTag", noteStart.Tag.Text);
                noteStart.Tag.Text = string.Format(CultureInfo.InvariantCulture, "<note{0}>", noteCounter);
                noteStart.Tag.Name = noteStart.Tag.Text;
                noteStart.Type = TypeOutput.StructureTag;
                IcmlParts noteEnd = body[body.Count - 1];
                noteEnd.Tag.Text = "</note>";
                noteEnd.Tag.Name = noteEnd.Tag.Text;
                noteEnd.Type = TypeOutput.StructureTag;

                var reference = new TagInfo
                {
                    Text = string.Format(CultureInfo.InvariantCulture, "<notereference{0}/>", noteCounter)
                };
                reference.Name = reference.Text;
                // The reference takes the place of the whole body, so the paragraph text keeps a
                // placeholder at the note's position.
                list.RemoveRange(start, body.Count);
                list.Insert(start, new IcmlParts(TypeOutput.InLineTag, reference));

                // Scans forward to the first structure tag, context part, break or paragraph style
                // range end; if none comes, the body goes to the end of the buffer.
                int target = start + 1;
                while (target < list.Count && list[target].Type != TypeOutput.StructureTag &&
                       list[target].Type != TypeOutput.ContextInfo && !list[target].IsBreak() &&
                       list[target].Tag.IcmlTag != IcmlTags.ParagraphStyleRangeEnd)
                {
                    target++;
                }
                list.InsertRange(target, body);
                // Moves past the reinserted body. Its first part still has the NoteStart kind and
                // is still level-open, so rescanning it would move the same note again.
                start = target + body.Count - 1;
            }
        }
    }
}
