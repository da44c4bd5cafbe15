/*
 * Post-processes ODT preview HTML on disk. AlterHtmlDataObjModel loads the input as UTF-8 into the
 * htmlDocument field, runs the helpers in a fixed order on that shared document, and saves the
 * result to the target path. The head gains fresh meta tags plus the preview CSS and script,
 * anchors lose their href attributes, and img sources are compressed. Encoded segment markers in
 * the body are then turned into dummy nodes and paired into sig elements that carry
 * data-segment-id. The helpers read htmlDocument, so they work only after AlterHtmlDataObjModel
 * has set it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using HtmlAgilityPack;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word.Html.Resources;
using Garletor.FileTypeSupport.Filters.Odf.Preview.Common;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.HtmlTweaking;

namespace Garletor.FileTypeSupport.Filters.Odf.Preview.Odt
{
    internal class OdtHtmlPreviewTweaker
    {
        private readonly AnnotationToDummyNodeConverter annotationToDummyNodeConverter;
        /// <summary>
        /// Replaced on every AlterHtmlDataObjModel call and read by all the private helpers, so one
        /// instance processes one document per call.
        /// </summary>
        private HtmlDocument htmlDocument;

        public OdtHtmlPreviewTweaker()
        {
            annotationToDummyNodeConverter = new AnnotationToDummyNodeConverter(new AnnotationTranscoder());
        }

        public void AlterHtmlDataObjModel(string inputHtml, string targetHtml)
        {
            // OptionWriteEmptyNodes makes HtmlAgilityPack write empty elements in self-closing
            // form, such as <br />.
            htmlDocument = new HtmlDocument { OptionWriteEmptyNodes = true };
            htmlDocument.Load(inputHtml, Encoding.UTF8);
            UpdateDocumentHeader();
            // The <a> with href are used to trigger C# code behind to call native
            // methods (gettext etc). Aside from that we're not using any of the native
            // functionality of those anchors, so remove to avoid being picked up by
            // the tag wrapper tool incorrectly.
            RemoveHrefsFromAnchors(htmlDocument.DocumentNode);
            CompressImages(htmlDocument.DocumentNode);
            MarkSegments();
            // FileMode.Create creates the target or truncates an existing one. Input and target
            // may name the same file, because the input is already fully loaded by this point.
            using (var fileStream = new FileStream(targetHtml, FileMode.Create))
            {
                htmlDocument.Save(fileStream);
            }
        }

        private void MarkSegments()
        {
            // We are not interested in the header elements
            // so just pick the body element to process
            var node = htmlDocument.DocumentNode.SelectSingleNode("html").SelectSingleNode("body");
            MarkSegments(node);
        }

        private void MarkSegments(HtmlNode node)
        {
            // Markers are converted to dummy nodes before pairing. Pairing then builds segments
            // with elements from CreateSigElement and ends them at tag-wrap boundaries, as the
            // chosen mode states.
            annotationToDummyNodeConverter.Convert(node, htmlDocument);
            SegmentMarkerPairingLogic.PairUpMarkersToFormSegments(
                node,
                SegmentMarkerPairingLogic.InsersectHandlingMode.EndSegmentsAtTagWrapBoundaries,
                CreateSigElement);
        }

        private static HtmlNode CreateSigElement(HtmlDocument owner, string segmentId)
        {
            // For segment id "pu1DELIMITER4", this yields <sig data-segment-id="pu1DELIMITER4">.
            var sig = owner.CreateElement("sig");
            sig.SetAttributeValue("data-segment-id", segmentId);
            return sig;
        }

        private void UpdateDocumentHeader()
        {
            // get pre-processed content
            string previewScript = DocxPreviewResourcesProvider.GetScript();
            var headScript = htmlDocument.CreateElement("script");
            headScript.ChildNodes.Append(htmlDocument.CreateTextNode(Environment.NewLine + previewScript + Environment.NewLine));

            // get css content
            var headStyle = htmlDocument.CreateElement("style");
            string previewCss = DocxPreviewResourcesProvider.GetCss();
            headStyle.ChildNodes.Append(htmlDocument.CreateTextNode(Environment.NewLine + previewCss + Environment.NewLine));

            // create meta tags
            var headMetaIECompat = htmlDocument.CreateElement("meta");
            headMetaIECompat.SetAttributeValue("http-equiv", "X-UA-Compatible");
            headMetaIECompat.SetAttributeValue("content", "IE=edge");

            var headMetaCharset = htmlDocument.CreateElement("meta");
            headMetaCharset.SetAttributeValue("charset", "UTF-8");

            var headMetaGenerator = htmlDocument.CreateElement("meta");
            headMetaGenerator.SetAttributeValue("name", "generator");
            headMetaGenerator.SetAttributeValue("content", AssemblyNameAndVersionProvider.GetAsString());

            // add items to head, remove meta tags first if they already exist
            var head = htmlDocument.DocumentNode.SelectSingleNode("html").SelectSingleNode("head");
            // The existing meta tags are captured before anything is appended, so the removals
            // below touch only the original tags. SelectNodes yields null when none exist, and the
            // ?. chains then skip the removals.
            var metaTags = head.SelectNodes("meta");

            // Only the first matching tag of each kind is removed. The generator match ignores
            // case, while the charset match only checks that the attribute is present.
            metaTags?.FirstOrDefault(x => x.GetAttributeValue("http-equiv", "") == "X-UA-Compatible")?.Remove();
            head.ChildNodes.Append(headMetaIECompat);

            metaTags?.FirstOrDefault(x => string.Equals(x.GetAttributeValue("name", ""), "generator", StringComparison.InvariantCultureIgnoreCase))?.Remove();
            head.ChildNodes.Append(headMetaGenerator);

            metaTags?.FirstOrDefault(x => x.Attributes.Contains("charset"))?.Remove();
            head.ChildNodes.Append(headMetaCharset);

            head.ChildNodes.Append(headStyle);
            head.ChildNodes.Append(headScript);
        }

        private void RemoveHrefsFromAnchors(HtmlNode node)
        {
            if (node.Name == "a")
            {
                // remove href attributes from <a> elements
                var i = 0;
                // The index advances only when nothing is removed, because RemoveAt shifts later
                // attributes down; without this, the second of two adjacent hrefs would be
                // skipped.
                while (i < node.Attributes.Count)
                {
                    var attribute = node.Attributes[i];
                    if (attribute.Name == "href")
                    {
                        node.Attributes.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }
            }

            foreach (var child in node.ChildNodes)
            {
                RemoveHrefsFromAnchors(child);
            }
        }

        private void CompressImages(HtmlNode node)
        {
            if (node.Name == "img")
            {
                // Missing or empty src values are left alone; any other value is replaced by the
                // result of PreviewImageUtils.CompressBase64.
                var srcVal = node.GetAttributeValue("src", "");
                if (!string.IsNullOrEmpty(srcVal))
                {
                    node.SetAttributeValue("src", PreviewImageUtils.CompressBase64(srcVal));
                }
            }

            foreach (var child in node.ChildNodes)
            {
                CompressImages(child);
            }
        }
    }
}
