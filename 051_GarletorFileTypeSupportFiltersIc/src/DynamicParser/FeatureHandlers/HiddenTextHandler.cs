/*
 * Rewrites hidden conditional text markers into formatting tags as each part arrives, but only
 * when the ExtractHiddenConditionalText setting is on; nothing is held back or moved later.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;
using Garletor.FileTypeSupport.Filters.Icml.UserSettings;
using Garletor.FileTypeSupport.Filters.Icml.Writer;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser.FeatureHandlers
{
    /// <summary>
    /// When hidden conditional text is extracted, its HiddenText element becomes a pair of &lt;hcnt&gt; formatting
    /// tags around it, its own markup kept in the start tag's metadata.
    /// </summary>
    internal sealed class HiddenTextHandler : IParserFeatureHandler
    {
        private readonly List<IcmlParts> list;
        private readonly CommonSettings settings;

        public HiddenTextHandler(List<IcmlParts> list, CommonSettings settings)
        {
            this.list = list;
            this.settings = settings;
        }

        public bool NeedDelay
        {
            // Always false, so this handler never keeps parts waiting in the buffer.
            get { return false; }
        }

        public void CheckState(IcmlParts item)
        {
            // With the setting off, or for parts already marked as structure, the part passes
            // through unchanged.
            if (!settings.ExtractHiddenConditionalText || item.Type == TypeOutput.StructureTag)
            {
                return;
            }

            if (item.Tag.IcmlTag == IcmlTags.HiddenTextStart)
            {
                // Saved before Text is overwritten, so the original element markup survives for
                // the writer; the end tag keeps no metadata.
                item.SetMetaData("FullTag", item.Tag.Text);
                item.Tag.Text = StructureTagDirectory.HiddenTextStart;
                item.Tag.Name = StructureTagDirectory.HiddenTextStart;
                item.Type = TypeOutput.StartFormattingTag;
            }
            else if (item.Tag.IcmlTag == IcmlTags.HiddenTextEnd)
            {
                item.Tag.Text = StructureTagDirectory.HiddenTextEnd;
                item.Tag.Name = StructureTagDirectory.HiddenTextEnd;
                item.Type = TypeOutput.EndFormattingTag;
            }
        }

        /// <summary>
        /// Empty, because all the work is done in CheckState.
        /// </summary>
        public void MoveTags(bool isEnded)
        {
        }
    }
}
