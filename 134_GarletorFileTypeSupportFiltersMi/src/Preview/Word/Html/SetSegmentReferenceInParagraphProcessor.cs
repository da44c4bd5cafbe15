/*
 * Puts a marker string from SegmentReferenceBuilder into the source and target of every segment
 * pair so that each segment can be located again later. Structure paragraphs are passed on
 * unchanged, as are paragraphs whose default context carries illustration, diagram or chart
 * metadata. In a segment, the marker is added before the first text, and a copy is added after
 * each content-control or field placeholder.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word.Html
{
    internal class SetSegmentReferenceInParagraphProcessor : AbstractBilingualContentProcessor
    {
        private readonly SegmentReferenceBuilder _segmentReferenceBuilder;

        public SetSegmentReferenceInParagraphProcessor(SegmentReferenceBuilder segmentReferenceBuilder)
        {
            _segmentReferenceBuilder = segmentReferenceBuilder;
        }

        public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            IContextInfo context = paragraphUnit.DefaultContext();
            if (paragraphUnit.IsStructure 
                || context.MetaDataContainsKey("NewIllustrationParagraph")
                || context.MetaDataContainsKey("IllustrationParagraph")
                || context.MetaDataContainsKey("DiagramDataModelFile")
                || context.MetaDataContainsKey("ChartFile"))
            {
                base.ProcessParagraphUnit(paragraphUnit);
                return;
            }

            foreach (var pair in paragraphUnit.SegmentPairs)
            {
                InjectSegmentReference(pair.Source);
                InjectSegmentReference(pair.Target);
            }

            // The base call runs on both paths, so later processing receives each paragraph,
            // whether or not it was marked.
            base.ProcessParagraphUnit(paragraphUnit);
        }

        private void InjectSegmentReference(ISegment segment)
        {
            // Empty segments get no marker, and this early return also keeps First() below from
            // running on an empty sequence.
            if (!segment.Any())
            {
                return;
            }

            var segmentReference = _segmentReferenceBuilder.BuildSegmentReference(segment.ParentParagraphUnit.Properties.ParagraphUnitId.Id, segment.Properties.Id.Id);
            var first = segment.First() as IText;
            if (first != null)
            {
                // Prepending to existing text adds no new item; for example, "Hello" becomes the
                // marker followed by "Hello".
                first.Properties.Text = segmentReference + first.Properties.Text;
            }
            else
            {
                // When the segment starts with a tag or other non-text item, the marker becomes a
                // new text item at index 0.
                var text = CreateText(segmentReference);
                segment.Insert(0, text);
            }

            // for content control or fields
            var placeholderTags = ((IAbstractMarkupDataContainer)segment).AllSubItems.OfType<IPlaceholderTag>().Where(pl =>
                pl.Properties.TagContent.StartsWith("<contentcontrol")
                || pl.Properties.TagContent.StartsWith("<emptyContentControl")
                || pl.Properties.TagContent.StartsWith("<field")).ToList();
            if (placeholderTags.Any())
            {
                foreach (var placeholderTag in placeholderTags)
                {
                    // Each placeholder gets its own text item in its own parent container.
                    placeholderTag.Parent.InsertAfter<IAbstractMarkupData>(placeholderTag, CreateText(segmentReference));
                }
            }
        }

        private IText CreateText(string segmentReference)
        {
            var textProperties = PropertiesFactory.CreateTextProperties(segmentReference);
            var text = ItemFactory.CreateText(textProperties);
            return text;
        }
    }
}
