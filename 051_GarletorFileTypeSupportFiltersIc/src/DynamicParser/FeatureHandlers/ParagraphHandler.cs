/*
 * Asks for output to be delayed from a paragraph style range start until the first part that is
 * not a structure tag, which turns the delay off; MoveTags does nothing.
 */
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser.FeatureHandlers
{
    internal sealed class ParagraphHandler : IParserFeatureHandler
    {
        private bool isNeedDelayForParagraph;

        public ParagraphHandler()
        {
            this.isNeedDelayForParagraph = false;
        }

        public bool NeedDelay
        {
            get { return isNeedDelayForParagraph; }
        }

        public void CheckState(IcmlParts item)
        {
            if (item.Tag.IcmlTag == IcmlTags.ParagraphStyleRangeStart)
            {
                isNeedDelayForParagraph = true;
            }
            else if (item.Type != TypeOutput.StructureTag)
            {
                isNeedDelayForParagraph = false;
            }
        }

        public void MoveTags(bool isEnded)
        {
        }
    }
}
