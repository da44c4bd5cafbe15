/*
 * Moves footnote bodies out of the text flow in the shared list of IcmlParts and leaves numbered
 * references in their place. CheckState records that a footnote was seen. It asks the parser to
 * delay output from a FootnoteStart until the first break after its FootnoteEnd. MoveTags then
 * walks footnotes from last to first: a full footnote is copied forward to the next boundary as
 * <footnoteN>, and its original items collapse into an inline <footnotereferenceN/>. A short
 * footnote tag only becomes the reference. Afterwards, an open character style range is closed
 * before the moved footnotes and reopened after them, and a counter carries the numbering into the
 * next call.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser.FeatureHandlers
{
    internal sealed class FootnotesHandler : IParserFeatureHandler
    {
        #region Private members
        
        private readonly List<IcmlParts> list;
        private readonly StylesManager styleManager;
        /// <summary>
        /// True while footnote items must stay buffered. It is cleared by the first break after the
        /// footnote ends, or once the footnotes are processed.
        /// </summary>
        private bool needDelayForFootnote;
        private bool insideFootnote;
        /// <summary>
        /// Set by any footnote start or short tag; MoveTags does nothing until it is set.
        /// </summary>
        private bool footenoteOccured = false;
        /// <summary>
        /// Number of footnotes numbered in earlier MoveTags calls; new numbers continue from it.
        /// </summary>
        private int footenoteCounter = 0;

        #endregion
        
        #region Constructors
        public FootnotesHandler(List<IcmlParts> list, StylesManager styleManager)
        {
            needDelayForFootnote = false;
            insideFootnote = false;
            footenoteOccured = false;
            footenoteCounter = 0;
            this.list = list;
            this.styleManager = styleManager;
        }
        #endregion
        

        #region Public members
        
        public bool NeedDelay
        {
            get { return needDelayForFootnote; }
        }
        
        public void CheckState(IcmlParts item)
        {
            if (item.Tag.IcmlTag == IcmlTags.FootnoteStart)
            {
                insideFootnote = true;
                needDelayForFootnote = true;
                footenoteOccured = true;
            }
            else
            {
                if (item.Tag.IcmlTag == IcmlTags.FootnoteShortTag)
                    footenoteOccured = true;
                if (item.Tag.IcmlTag == IcmlTags.FootnoteEnd)
                    insideFootnote = false;

                // Only a break outside the footnote ends the delay, so breaks inside the footnote
                // body keep the items buffered.
                if (needDelayForFootnote && !insideFootnote && item.IsBreak())
                    needDelayForFootnote = false;
            }
        }
        
        public void MoveTags(bool isEnded)
        {
            if (footenoteOccured)
                ProcessFootnote();
        }

        #endregion

        #region Private members
        
        private void ProcessFootnote()
        {
            int startFootnoteIndex, endFootnoteIndex;
            int writingPosition = list.Count - 1;
            int startPseudoWrite = -1;
            bool shiftedOccured = false;
            // Counted once, before any edit. The numbering counts down from it so the last
            // footnote gets the highest number. Example: counter 3 and two footnotes give the
            // later one 5 and the earlier one 4.
            int totalFootnoteCount = CalcNumberOfFootnotes();
            for (int footNoteIndex = 0; footNoteIndex < totalFootnoteCount; footNoteIndex++)
            {
                // Searches backward from writingPosition, so footnotes are handled from the end of
                // the list towards its start.
                startFootnoteIndex = CalcFootnoteStart(writingPosition);
                endFootnoteIndex = CalcFootnoteEnd(startFootnoteIndex);

                if (startFootnoteIndex == -1 || endFootnoteIndex == -1)
                {
                    writingPosition = -1;
                }
                else if (startFootnoteIndex != endFootnoteIndex)
                {
                    if (startPseudoWrite == -1)
                        startPseudoWrite = endFootnoteIndex + 1;
                    int writePosition = CalcPositionTo(startPseudoWrite);
                    ConsiderDocumentFootnoteOptions(startFootnoteIndex, endFootnoteIndex);
                    // Start point for the next, earlier footnote: writePosition moved back by the
                    // removed body length plus two more slots. The copied start tag keeps IcmlTag
                    // FootnoteStart, and CalcPositionTo stops on that tag. So an earlier
                    // footnote's copy lands before copies already moved, keeping the copies in
                    // document order.
                    startPseudoWrite = writePosition - (endFootnoteIndex - startFootnoteIndex + 1) - 2;
                    int writePosition2 = writePosition;
                    for (int footnoteElements = startFootnoteIndex; footnoteElements <= endFootnoteIndex; footnoteElements++)
                    {
                        list.Insert(writePosition2, list[footnoteElements].Clone());
                        writePosition2++;
                    }

                    // writePosition now holds the copy of the start tag, renamed to the numbered
                    // footnote opening.
                    list[writePosition].Tag.Text = string.Format(CultureInfo.InvariantCulture, "<footnote{0}>", footenoteCounter + totalFootnoteCount - footNoteIndex);
                    list[writePosition].Tag.Name = list[writePosition].Tag.Text;
                    list[startFootnoteIndex].Tag.Text = string.Format(CultureInfo.InvariantCulture, "<footnotereference{0}/>", footenoteCounter + totalFootnoteCount - footNoteIndex);
                    list[startFootnoteIndex].Tag.Name = list[startFootnoteIndex].Tag.Text; 
                    // The original start becomes an inline reference with IcmlTag None, so later
                    // searches for FootnoteStart pass over it.
                    list[startFootnoteIndex].Tag.IcmlTag = IcmlTags.None;
                    list[startFootnoteIndex].Type = TypeOutput.InLineTag;
                    
                    // Removes endFootnoteIndex - startFootnoteIndex items after the reference: the
                    // original body and end tag. Only the reference stays in the text.
                    for (int deleteFootnoteElements = 0; deleteFootnoteElements < endFootnoteIndex - startFootnoteIndex; deleteFootnoteElements++)
                    {
                        list.RemoveAt(startFootnoteIndex + 1);
                    }
                    RemoveFormattingAround(startFootnoteIndex);
                    shiftedOccured = true;
                    writingPosition = startFootnoteIndex - 1;
                }
                else
                {
                    list[startFootnoteIndex].Tag.Text = string.Format(CultureInfo.InvariantCulture, "<footnotereference{0}/>", footenoteCounter + totalFootnoteCount - footNoteIndex);
                    list[startFootnoteIndex].Tag.Name = list[startFootnoteIndex].Tag.Text;
                    list[startFootnoteIndex].Tag.IcmlTag = IcmlTags.None;
                    list[startFootnoteIndex].Type = TypeOutput.InLineTag;
                    // A short footnote has no body to move; this metadata flag marks that the
                    // reference stands alone.
                    list[startFootnoteIndex].SetMetaData("IsShortFootnote", "true");
                    RemoveFormattingAround(startFootnoteIndex);
                    shiftedOccured = true;
                    writingPosition = startFootnoteIndex++;
                }
            }

            // After the moves, the first FootnoteStart and the last FootnoteEnd in the list bound
            // the copied footnote bodies.
            if (shiftedOccured)
            {
                startFootnoteIndex = -1;
                endFootnoteIndex = -1;
                for (int itemPosition = list.Count - 1; itemPosition >= 0; itemPosition--)
                {
                    if (list[itemPosition].Tag.IcmlTag == IcmlTags.FootnoteEnd)
                    {
                        endFootnoteIndex = itemPosition;
                        break;
                    }
                }

                for (int itemPosition = 0; itemPosition < list.Count; itemPosition++)
                {
                    if (list[itemPosition].Tag.IcmlTag == IcmlTags.FootnoteStart)
                    {
                        startFootnoteIndex = itemPosition;
                        break;
                    }
                }

                if (startFootnoteIndex != -1 && endFootnoteIndex != -1)
                {
                    // Walks back from the first footnote to the nearest character style range
                    // boundary. Finding a start first means the footnotes sit inside an open
                    // range.
                    int startCnt = -1;
                    //searching of oppened cnt
                    for (int i = startFootnoteIndex; i >= 0; i--)
                    {
                        if (list[i].Tag.IcmlTag == IcmlTags.CharacterStyleRangeEnd)
                        {
                            break;
                        }
                        if (list[i].Tag.IcmlTag == IcmlTags.CharacterStyleRangeStart)
                        {
                            startCnt = i;
                            break;
                        }
                    }


                    if (startCnt != -1)
                    {
                        TagInfo tag = new TagInfo();
                        tag.IcmlTag = IcmlTags.CharacterStyleRangeEnd;
                        tag.Name = "</CharacterStyleRange>";
                        tag.Text = "</CharacterStyleRange>";
                        IcmlParts openTag = new IcmlParts(TypeOutput.EndFormattingTag, tag);
                        // Inserting after the last end before inserting before the first start
                        // keeps startFootnoteIndex valid. The range's opening item is reinserted
                        // after the footnotes, and a new </CharacterStyleRange> closes the range
                        // before them.
                        list.Insert(endFootnoteIndex + 1, list[startCnt]);
                        list.Insert(startFootnoteIndex, openTag);

                        //footnote defaults
                        footenoteOccured = false;
                        needDelayForFootnote = false;
                        // Both exits reset the footnote state and advance the counter by the
                        // footnotes numbered in this call.
                        footenoteCounter += totalFootnoteCount;
                        return;
                    }
                }
            }

            //footnote defaults
            footenoteOccured = false;
            needDelayForFootnote = false;
            footenoteCounter += totalFootnoteCount;
        }

        /// <summary>
        /// Works on the footnote before it is copied. It keeps the first "&lt;?ACE 4?&gt;"
        /// structure tag and turns any later one into an inline tag. It then checks only the first
        /// text item after that first tag. If that text starts with the document's footnote
        /// SeparatorText (ordinal compare), the separator is cut off and the footnote start is
        /// marked HasDefaultFootnoteSeparator. The end index itself is not scanned.
        /// </summary>
        private void ConsiderDocumentFootnoteOptions(int startFootnote, int endFootnote)
        {
            bool footnoteACE = false;
            bool separatorOccured = false;
            for (int position = startFootnote; position < endFootnote; position++)
            {
                IcmlParts item = list[position];
                if (item.Type == TypeOutput.StructureTag && item.Tag.Text == "<?ACE 4?>")
                {
                    if (!footnoteACE)
                    {
                        footnoteACE = true;
                    }
                    else
                    {
                        item.Type = TypeOutput.InLineTag;
                    }
                }
                if ((item.Type == TypeOutput.Text) && footnoteACE && !separatorOccured)
                {
                    separatorOccured = true;
                    if (item.Tag.Text.StartsWith(styleManager.FootnoteOptions.SeparatorText, StringComparison.Ordinal))
                    {
                        list[startFootnote].SetMetaData("HasDefaultFootnoteSeparator", "true");
                        item.Tag.Text = item.Tag.Text.Substring(styleManager.FootnoteOptions.SeparatorText.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first index at or after writePosition that ends the current run: context
        /// info, a structure tag, a paragraph range end, a break or another footnote start. If
        /// there is none, it returns list.Count, so the footnote is appended.
        /// </summary>
        private int CalcPositionTo(int writePosition)
        {
            int result = -1;
            for (int i = writePosition; i < list.Count; i++)
            {
                if (list[i].Type == TypeOutput.ContextInfo ||
                    list[i].Type == TypeOutput.StructureTag ||
                    list[i].Tag.IcmlTag == IcmlTags.ParagraphStyleRangeEnd ||
                    list[i].IsBreak() ||
                    list[i].Tag.IcmlTag == IcmlTags.FootnoteStart)
                {
                    result = i;
                    break;
                }
            }
            if (result == -1)
                result = list.Count;
            return result;
        }

        /// <summary>
        /// Returns the first end or short tag at or after startFootnote, or -1. For a short tag
        /// this is the start itself, which ProcessFootnote reads as a short footnote.
        /// </summary>
        private int CalcFootnoteEnd(int startFootnote)
        {
            int result = -1;
            for (int i = startFootnote; i < list.Count; i++)
            {
                if (list[i].Tag.IcmlTag == IcmlTags.FootnoteEnd|| list[i].Tag.IcmlTag == IcmlTags.FootnoteShortTag)
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Searches backward, including startSearch itself; returns -1 when no start or short tag
        /// is found.
        /// </summary>
        private int CalcFootnoteStart(int startSearch)
        {
            int result = -1;
            for (int i = startSearch; i >= 0; i--)
            {
                if (list[i].Tag.IcmlTag == IcmlTags.FootnoteStart || list[i].Tag.IcmlTag == IcmlTags.FootnoteShortTag)
                {
                    result = i;
                    break;
                }
            }
            return result;
        }
        
        private int CalcNumberOfFootnotes()
        {
            int result = 0;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Tag.IcmlTag == IcmlTags.FootnoteStart || list[i].Tag.IcmlTag == IcmlTags.FootnoteShortTag)
                {
                    result++;
                }
            }
            return result;
        }

        /// <summary>
        /// Looks for a character style range wrapped around the reference, allowing one other item
        /// on each side. Example: [&lt;CharacterStyleRange ...&gt;, ref,
        /// &lt;/CharacterStyleRange&gt;] gives ly 0 and ry 2. The opening tag's text and formatting
        /// are saved on the reference, then both range tags are removed, the right one first so ly
        /// stays valid.
        /// </summary>
        private void RemoveFormattingAround(int startFootnote)
        {
            int ly = startFootnote - 1;
            int ry = startFootnote + 1;
            if (ly > 0 && !list[ly].Tag.Text.StartsWith("<CharacterStyleRange", StringComparison.Ordinal))
                ly--;
            if (ry > 0 && !list[ry].Tag.Text.StartsWith("</CharacterStyleRange>", StringComparison.Ordinal))
                ry++;

            if ((ly > -1) && (ry > 0) && (list[ly].Tag.Text.StartsWith("<CharacterStyleRange", StringComparison.Ordinal)) && (list[ry].Tag.Text == "</CharacterStyleRange>"))
            {
                list[startFootnote].SetMetaData("CFBefore", list[ly].Tag.Text);
                list[startFootnote].SaveFormattingInMetadata(list[ly].FormattingInProperties);
                list.RemoveAt(ry);
                list.RemoveAt(ly);
            }
        }
        #endregion
    }
}
