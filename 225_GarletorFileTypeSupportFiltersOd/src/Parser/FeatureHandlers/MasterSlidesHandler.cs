/*
 * Decides, part by part, whether a non-empty master page holds text, and folds the whole page into
 * its start part if it ends without any. CheckTextPresented keeps its state across calls. A start
 * tag opens a delay window and remembers the start part. Later parts either set wasText or cancel
 * the window when they have sub-segment properties. The end tag triggers MergeMasterSlide when no
 * text was seen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Odf.Parser.FeatureHandlers
{
    internal class MasterSlidesHandler
    {
        bool wasText;
        OdfPart startMaster;

        public MasterSlidesHandler()
        {
            this.wasText = false;
            this.startMaster = null;
            IsNeedDelay = false;
        }

        public bool IsNeedDelay { get; set; }

        internal void CheckTextPresented(List<OdfPart> buffer, int position)
        {
            OdfPart part = buffer[position];
            if (IsNeedDelay)
            {
                if (part.Tag.TagID == Tags.StyleMasterPageEnd)
                {
                    IsNeedDelay = false;
                    if (!wasText)
                    {
                        MergeMasterSlide(buffer);
                    }
                }
                else
                {
                    // Only the first text tag is caught here. A later text tag falls to the else
                    // branch and can still cancel the delay through its sub-segment properties.
                    if (part.Type == TagType.TextTag && !wasText)
                    {
                        wasText = true;
                    }
                    else
                    {
                        if (part.SubSegmentProperties != null && part.SubSegmentProperties.Count > 0)
                        {
                            IsNeedDelay = false;
                            return;
                        }
                    }
                }
            }
            else
            {
                if (part.Tag.TagID == Tags.StyleMasterPageStart && !StringHelper.IsClosedTag(part.Tag.Text))
                {
                    IsNeedDelay = true;
                    wasText = false;
                    startMaster = part;
                }
            }
        }

        private void MergeMasterSlide(List<OdfPart> buffer)
        {
            StringBuilder mergedContent = new StringBuilder(startMaster.Tag.Text);
            // Every part after the start, up to the end of the buffer, is folded in. pos-- undoes
            // the loop step after each removal, so for [A, start, x, end] pos stays 2 while x and
            // then end are removed, leaving [A, start].
            for (int pos = buffer.IndexOf(startMaster) + 1; pos < buffer.Count; pos++)
            {
                // FullData is taken first because a part may already carry collapsed markup in
                // place of its tag text.
                if (buffer[pos].FullData != null)
                {
                    mergedContent.Append(buffer[pos].FullData);
                }
                else
                {
                    mergedContent.Append(buffer[pos].Tag.Text);
                }
                buffer.Remove(buffer[pos]);
                pos--;
            }
            startMaster.FullData = mergedContent.ToString();
            startMaster.Tag.TagID = Tags.None;
        }
    }
}
