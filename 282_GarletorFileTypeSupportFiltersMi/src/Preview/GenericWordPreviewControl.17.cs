/*
 * Brackets each segment of a non-diagram paragraph unit with hidden placeholder tags, then
 * forwards the unit to the next processor. Start and end marker text comes from SegmentMarker,
 * using the paragraph unit id and the target segment id, so source and target get the same
 * markers. Each tag carries Word's w:vanish property so the marker is hidden text.
 */
using System;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Helpers;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview {
    internal class HiddenPlaceholderProcessor : AbstractBilingualContentProcessor {
        private const string WordHiddenText = "text";
        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit) {
            // Diagram paragraph units get no markers but are still forwarded below.
            if(!paragraphUnit.IsDiagramParagraphUnit()) {
                foreach(ISegmentPair segment in paragraphUnit.SegmentPairs) {
                    AddStartHiddenPlaceholder(paragraphUnit,segment);
                    AddEndHiddenPlaceholder(paragraphUnit,segment);
                }
            }
            // Forwarding happens for every unit, whether or not markers were added.
            Output.ProcessParagraphUnit(paragraphUnit);
        }
        private void AddStartHiddenPlaceholder(IParagraphUnit paragraphUnit,ISegmentPair segment) {
            IPlaceholderTag placeholderTagWithHiddenText = GetPlaceholderTagWithHiddenText(SegmentMarker.GetStartMarker(paragraphUnit.Properties.ParagraphUnitId,segment.Target.Properties.Id));
            // Source and target each get their own Clone result instead of sharing one tag
            // instance.
            segment.Source.Insert(0,(IPlaceholderTag)((ICloneable)placeholderTagWithHiddenText).Clone());
            segment.Target.Insert(0,(IPlaceholderTag)((ICloneable)placeholderTagWithHiddenText).Clone());
        }
        private void AddEndHiddenPlaceholder(IParagraphUnit paragraphUnit,ISegmentPair segment) {
            IPlaceholderTag placeholderTagWithHiddenText = GetPlaceholderTagWithHiddenText(SegmentMarker.GetEndMarker(paragraphUnit.Properties.ParagraphUnitId,segment.Target.Properties.Id));
            // Add appends at the end while Insert(0, ...) puts the tag first, so the two markers
            // enclose the segment content.
            segment.Source.Add((IPlaceholderTag)((ICloneable)placeholderTagWithHiddenText).Clone());
            segment.Target.Add((IPlaceholderTag)((ICloneable)placeholderTagWithHiddenText).Clone());
        }
        private IPlaceholderTag GetPlaceholderTagWithHiddenText(string text) {
            // The marker string becomes the value attribute of the tag content, formatted with
            // invariant culture.
            IPlaceholderTagProperties tagProperties = PropertiesFactory.CreatePlaceholderTagProperties(string.Format(System.Globalization.CultureInfo.InvariantCulture,"<text value=\"{0}\"/>",text));
            tagProperties.DisplayText = WordHiddenText;
            tagProperties.SetMetaData("w:vanish","<w:vanish/>");
            // SkippedContent keeps the raw marker text alongside the w:vanish flag.
            tagProperties.SetMetaData("SkippedContent",text);
            return ItemFactory.CreatePlaceholderTag(tagProperties);
        }
    }
}
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview {
    public abstract partial class GenericWordPreviewControl : UserControl {
    }
}
