/*
 * Post-processes the parsed HTML of one exported sheet. Inside the body it strips href attributes
 * from anchors and compresses inline image sources. It then turns the invisible segment
 * annotations into marker nodes and pairs those into sig elements named by segment id.
 * AlterHtmlDataObjModel is the entry point. It must be called first, because it creates the
 * converter and stores the document that MarkSegments depends on.
 */
using System.Linq;
using HtmlAgilityPack;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel.Html.Annotation;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.HtmlTweaking;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel.Html
{
    internal class XlsxHtmlPreviewTweaker 
    {
        protected HtmlDocument HtmlDocument;
        private AnnotationToDummyNodeConverter _annotationToDummyNodeConverter;

        public virtual void AlterHtmlDataObjModel(HtmlDocument document)
        {
            // A fresh converter is created on each call, using the zero-width transcoder to read
            // the annotations.
            _annotationToDummyNodeConverter = new AnnotationToDummyNodeConverter(new XlsxAnnotationTranscoder());
            HtmlDocument = document;
            // If the document has no body, SelectSingleNode returns null and the first helper
            // fails on the null node.
            var body = document.DocumentNode.SelectSingleNode("//body");
            RemoveHrefsFromAnchors(body);
            CompressImages(body);
            MarkSegments(body);
        }

        /// <summary>
        /// Walks the whole subtree depth first. Only img elements with a non-empty src are changed.
        /// </summary>
        private void CompressImages(HtmlNode node)
        {
            if (node.Name == "img")
            {
                var origSrc = node.GetAttributeValue("src", "");
                if (!string.IsNullOrEmpty(origSrc))
                {
                    node.SetAttributeValue("src", PreviewImageUtils.CompressBase64(origSrc));
                }
            }
            foreach (var ch in node.ChildNodes)
            {
                CompressImages(ch);
            }
        }

        private void RemoveHrefsFromAnchors(HtmlNode node)
        {
            if (node.Name == "a")
            {
                var i = 0;
                // The index moves on only when an attribute is kept, because RemoveAt shifts the
                // next attribute into slot i. For example, with [href, class], i=0 removes href,
                // class moves to 0, i becomes 1 and the loop ends. Repeated href attributes are
                // all removed.
                while (i < node.Attributes.Count)
                {
                    if (node.Attributes[i].Name == "href")
                    {
                        node.Attributes.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }
            }
            foreach (var ch in node.ChildNodes)
            {
                RemoveHrefsFromAnchors(ch);
            }
        }

        // wraps inner segment content into <sig name="segmentId" /> node

        private void MarkSegments(HtmlNode body)
        {
            // The annotations must first become dummy nodes in the body, since the pairing step
            // works on those markers.
            _annotationToDummyNodeConverter.Convert(body, HtmlDocument);
            SegmentMarkerPairingLogic.PairUpMarkersToFormSegments(
                body,
                SegmentMarkerPairingLogic.InsersectHandlingMode.BreakSegments,
                CreateSigElement);
        }

        /// <summary>
        /// Passed as the factory for the wrapper element each paired segment is given, carrying the
        /// segment id in its name attribute.
        /// </summary>
        private static HtmlNode CreateSigElement(HtmlDocument owner, string segmentId)
        {
            var result = owner.CreateElement("sig");
            result.SetAttributeValue("name", segmentId);
            return result;
        }
    }
}
