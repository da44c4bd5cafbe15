/*
 * Holds hyperlink parts back from the shared parts list and puts them back later. On a hyperlink
 * source start, the name is looked up in the style manager's hyperlink manager. For an unknown
 * name, the start part is dropped from the list and the hyperlink is flagged as broken. For a
 * known, unused destination whose link needs localization, a URL part is pushed. On the matching
 * end, that URL part and a built end part go into a delay buffer. The buffer is written back
 * before the list's last element at the next break or when parsing ends.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Icml.Auxiliary;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;
using Garletor.FileTypeSupport.Filters.Icml.DynamicParser.Hyperlinks;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser.FeatureHandlers
{
    internal sealed class HyperlinksHandler : IParserFeatureHandler

    {
        /// <summary>
        /// Parts waiting to be written back, in output order: each finished hyperlink adds its end
        /// part followed by its URL part.
        /// </summary>
        private readonly List<IcmlParts> delayedHyperlinks;

        /// <summary>
        /// Used as a stack: the newest URL part is paired with the next hyperlink end.
        /// </summary>
        private readonly List<IcmlParts> hyperlinksUrls;
        /// <summary>
        /// Parts list owned by the caller; this handler both removes parts from it and inserts
        /// parts into it.
        /// </summary>
        private readonly List<IcmlParts> list;
        private readonly StylesManager styleManager;

        /// <summary>
        /// Set when a start tag named an unknown hyperlink, so that the matching end tag is removed
        /// from the list as well.
        /// </summary>
        private bool isInBrokenHyperlink;

        public HyperlinksHandler(List<IcmlParts> list, StylesManager styleManager)
        {
            this.delayedHyperlinks = new List<IcmlParts>();
            this.hyperlinksUrls = new List<IcmlParts>();
            this.list = list;
            this.styleManager = styleManager;
            this.isInBrokenHyperlink = false;
        }

        public bool IsEmpty
        {
            get { return delayedHyperlinks.Count == 0; }
        }

        public bool NeedDelay
        {
            get { return false; }
        }


        public void CheckState(IcmlParts item)
        {
            // Both helpers work on the list's last element rather than on item.
            if (item.Tag.IcmlTag == IcmlTags.HyperlinkTextSourceStart)
            {
                AddHyperlinkUrlToBuffer();
            }
            else if (item.Tag.IcmlTag == IcmlTags.HyperlinkTextSourceEnd)
            {
                AddHyperlinkToBuffer();
            }
            else if (delayedHyperlinks.Count > 0 && item.IsBreak())
            {
                WriteHyperlinkFromBuffer();
            }
        }

        public void MoveTags(bool isEnded)
        {
            // Flushes any remaining buffered hyperlinks once parsing has ended; a call with false
            // does nothing.
            if (isEnded)
            {
                WriteHyperlinkFromBuffer();
            }
        }

        private void AddHyperlinkToBuffer()
        {
            if (isInBrokenHyperlink)
            {
                list.RemoveLast();
                isInBrokenHyperlink = false;
            }
            else if (hyperlinksUrls.Count > 0)
            {
                var endingTag = new TagInfo();
                endingTag.IcmlTag = IcmlTags.HyperlinkTextSourceEnd;
                endingTag.Text = hyperlinksUrls.Last().Tag.Name;
                var part = new IcmlParts(TypeOutput.ContextInfo, endingTag);
                part.ID = hyperlinksUrls.Last().ID;
                // The end part goes first, then the URL part, both carrying the URL part's ID.
                delayedHyperlinks.Add(part);
                delayedHyperlinks.Add(hyperlinksUrls.Last());
                hyperlinksUrls.RemoveLast();
            }
        }

        private void AddHyperlinkUrlToBuffer()
        {
            var hm = styleManager.GetHyperlinkManager();
            // The hyperlink name is read from the list's last element, not from the current item.
            var name = list.Last().Tag.Text;
            if (!hm.IsHyperlinkPresent(name))
            {
                isInBrokenHyperlink = true;
                list.RemoveLast();
            }
            else if (!hm.IsDestinationUsed(name))
            {
                var hyperlinkTagInfo = new TagInfo();
                var formattingInfo = IcmlToFramework.CreateHyperlinkDescription(name, styleManager);
                hyperlinkTagInfo.Text = IcmlToFramework.DecodeSpecialSigns(formattingInfo.FullTag.AttributeValue("value", ""));
                hyperlinkTagInfo.Name = formattingInfo.FullTag;
                // Only links that need localization get a URL part; other links are left out of
                // the buffer.
                if (IcmlToFramework.IsLinkNeedsLocalization(hyperlinkTagInfo.Text, styleManager.Settings))
                {
                    var part = new IcmlParts(TypeOutput.Text, hyperlinkTagInfo);
                    part.ID = formattingInfo.StyleName;
                    hyperlinksUrls.Add(part);
                }
            }
        }

        private void WriteHyperlinkFromBuffer()
        {
            int writingPosition;
            if (list.Count == 0)
            {
                writingPosition = 0;
            }
            else
            {
                // Inserting at Count - 1 puts the buffered parts before the current last element.
                // Walking the buffer backwards while inserting at one fixed index keeps the
                // buffer's order: buffer [end, url] and list [a, b] give [a, end, url, b].
                writingPosition = list.Count - 1;
            }

            for (var i = delayedHyperlinks.Count - 1; i >= 0; i--)
            {
                list.Insert(writingPosition, delayedHyperlinks[i]);
            }

            delayedHyperlinks.Clear();
        }
    }
}
