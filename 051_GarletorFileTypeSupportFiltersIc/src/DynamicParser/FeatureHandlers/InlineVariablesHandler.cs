/*
 * Turns selected inline elements in the shared buffer into placeholder tags when the feature
 * handlers move them. CheckState only tracks whether a cross-reference source is open, and
 * NeedDelay stays true until its end tag arrives, so MoveTags sees each complete source at once.
 * Destinations and special characters are converted wherever MoveTags finds them.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser.FeatureHandlers
{
    /// <summary>
    /// Turns destinations, cross-reference sources and special characters into placeholder tags named as
    /// <see cref="InlineVariablesDirectory"/> says. A cross-reference source waits for its end, which gives its value;
    /// its content and end tag then make way for the placeholder.
    /// </summary>
    internal sealed class InlineVariablesHandler : IParserFeatureHandler
    {
        private readonly List<IcmlParts> list;
        /// <summary>
        /// True from a CrossReferenceSourceStart until the next CrossReferenceSourceEnd. Nesting is
        /// not counted, so the first end clears it.
        /// </summary>
        private bool isInCrossReferenceSource;

        public InlineVariablesHandler(List<IcmlParts> list)
        {
            this.list = list;
        }

        public bool NeedDelay
        {
            get { return isInCrossReferenceSource; }
        }

        public void CheckState(IcmlParts item)
        {
            if (item.Tag.IcmlTag == IcmlTags.CrossReferenceSourceStart)
            {
                isInCrossReferenceSource = true;
            }
            else if (item.Tag.IcmlTag == IcmlTags.CrossReferenceSourceEnd)
            {
                isInCrossReferenceSource = false;
            }
        }

        public void MoveTags(bool isEnded)
        {
            for (int i = 0; i < list.Count; i++)
            {
                var item = list[i];
                TagInfo tag = item.Tag;
                switch (tag.IcmlTag)
                {
                    case IcmlTags.CrossReferenceSourceStart:
                        int end = FindEnd(i);
                        if (end == -1)
                        {
                            // Without an end in the buffer, the source keeps its markup and its
                            // kind.
                            continue;
                        }
                        // Removes the content and the end tag but keeps the start. With the start
                        // at 2 and the end at 5, it removes the three parts at 3, 4 and 5, and the
                        // start then becomes the placeholder.
                        list.RemoveRange(i + 1, end - i);
                        break;
                    case IcmlTags.ParagraphDestination:
                    case IcmlTags.HyperlinkTextDestination:
                        break;
                    case IcmlTags.ACE:
                        // Special characters that the directory counts as structure become
                        // structure tags and skip the placeholder conversion.
                        if (InlineVariablesDirectory.IsStructureTag(tag.Text))
                        {
                            item.Type = TypeOutput.StructureTag;
                            continue;
                        }
                        break;
                    default:
                        // Any other part is left as it is.
                        continue;
                }

                // Runs before Name and Text are overwritten, so the directory still sees the
                // original markup.
                if (InlineVariablesDirectory.StoreFullTag(tag))
                {
                    item.SetMetaData("FullTag", tag.Text);
                }
                tag.Name = InlineVariablesDirectory.GetShortName(tag);
                tag.Text = InlineVariablesDirectory.GetFullName(tag);
                item.Type = TypeOutput.InLineTag;
                // Clearing the kind makes a converted part fall to the default case on any later
                // pass, so it is not converted twice.
                tag.IcmlTag = IcmlTags.None;
            }
        }

        private int FindEnd(int start)
        {
            // Returns the index of the first end after start, or -1.
            for (int i = start + 1; i < list.Count; i++)
            {
                if (list[i].Tag.IcmlTag == IcmlTags.CrossReferenceSourceEnd)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
