/*
 * AlterHtmlDataObjModel rewrites a slide preview HTML file into a new target file. It loads the
 * input as UTF-8, adds head tags plus embedded script and CSS, and strips link targets from
 * anchors. It then passes image sources through the subclass's CompressBase64, marks segments
 * inside text elements of the body, and saves. Every step reads and changes the shared
 * HtmlDocument field, which AlterHtmlDataObjModel sets before calling them. Segment marking
 * converts annotations into marker nodes, dissolves tspans that hold only markers, pairs markers
 * into tspans carrying a data-segment-id, and finally removes leftover markers and empty tspans.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using HtmlAgilityPack;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.HtmlTweaking;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Office.Presentation.Html.Resources;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Office.Presentation.Html
{
    public abstract class AbstractPresentationPreviewHtmlTweaker
    {
        /// <summary>
        /// Used by HandleTextTag as the first step of segment marking. It is built here with a new
        /// AnnotationTranscoder.
        /// </summary>
        private readonly AnnotationToDummyNodeConverter _annotationToDummyNodeConverter;
        private HtmlDocument HtmlDocument;

        /// <summary>
        /// Receives an image attribute value and returns its replacement; it is only called for
        /// non-empty values.
        /// </summary>
        protected abstract string CompressBase64(string base64Value);

        public AbstractPresentationPreviewHtmlTweaker()
        {
            _annotationToDummyNodeConverter = new AnnotationToDummyNodeConverter(new AnnotationTranscoder());
        }

        public virtual void AlterHtmlDataObjModel(string inputHtml, string targetHtml)
        {
            // A fresh document is created on every call. OptionWriteEmptyNodes makes empty
            // elements be written closed on save.
            HtmlDocument = new HtmlDocument
            {
                OptionWriteEmptyNodes = true
            };
            HtmlDocument.Load(inputHtml, Encoding.UTF8);

            // Order: head tags first, then anchors and images across the whole document, then
            // segment marking in the body only.
            UpdateDocumentHeader();
            RemoveHrefsFromAnchors(HtmlDocument.DocumentNode);
            CompressImages(HtmlDocument.DocumentNode);
            UpdateDomToMarkSegments();

            // FileMode.Create overwrites an existing target file.
            using (var targetHtmlFile = new FileStream(targetHtml, FileMode.Create))
            {
                HtmlDocument.Save(targetHtmlFile);
            }
        }

        private void UpdateDocumentHeader()
        {
            // Script and CSS come from embedded resources and are wrapped in newlines inside their
            // tags.
            var script = PresentationPreviewResourcesProvider.GetScript();
            var scriptTag = HtmlDocument.CreateElement("script");
            scriptTag.ChildNodes.Append(HtmlDocument.CreateTextNode($"{Environment.NewLine}{script}{Environment.NewLine}"));

            var cssTag = HtmlDocument.CreateElement("style");
            var css = PresentationPreviewResourcesProvider.GetCss();
            cssTag.ChildNodes.Append(HtmlDocument.CreateTextNode($"{Environment.NewLine}{css}{Environment.NewLine}"));

            var xUaCompatibleTag = HtmlDocument.CreateElement("meta");
            xUaCompatibleTag.SetAttributeValue("http-equiv", "X-UA-Compatible");
            xUaCompatibleTag.SetAttributeValue("content", "IE=edge");

            var charsetTag = HtmlDocument.CreateElement("meta");
            charsetTag.SetAttributeValue("charset", "UTF-8");

            var generatorTag = HtmlDocument.CreateElement("meta");
            generatorTag.SetAttributeValue("name", "generator");
            generatorTag.SetAttributeValue("content", AssemblyNameAndVersionProvider.GetAsString());

            // Assumes the input has html and head elements. The first existing X-UA-Compatible
            // meta is removed so the one appended below replaces it.
            var htmlHead = HtmlDocument.DocumentNode.SelectSingleNode("html").SelectSingleNode("head");
            htmlHead.SelectNodes("meta")?
                .FirstOrDefault(x => x.GetAttributeValue("http-equiv", "") == "X-UA-Compatible")?.Remove();

            // These tags are appended at the end of head in this order: compatibility meta,
            // charset, generator, style, script.
            htmlHead.ChildNodes.Append(xUaCompatibleTag);
            htmlHead.ChildNodes.Append(charsetTag);
            htmlHead.ChildNodes.Append(generatorTag);

            htmlHead.ChildNodes.Append(cssTag);
            htmlHead.ChildNodes.Append(scriptTag);
        }

        private void RemoveHrefsFromAnchors(HtmlNode node)
        {
            if (node.Name == "a")
            {
                var i = 0;
                // Attributes are removed by index. i only advances when nothing was removed,
                // because a removal shifts the next attribute into slot i.
                while (i < node.Attributes.Count)
                {
                    if (node.Attributes[i].Name == "href" || node.Attributes[i].Name == "xlink:href")
                    {
                        node.Attributes.RemoveAt(i);
                    }
                    else
                    {
                        ++i;
                    }
                }
            }

            // Recurses into every child, so anchors at any depth lose href and xlink:href.
            foreach (var childNode in node.ChildNodes)
            {
                RemoveHrefsFromAnchors(childNode);
            }
        }

        private void CompressImages(HtmlNode node)
        {
            // img elements have src converted, and image elements have href and xlink:href
            // converted. Missing or empty attributes are left alone.
            if (node.Name == "img")
            {
                ConvertAttribute(node, "src");
            }

            if (node.Name == "image")
            {
                ConvertAttribute(node, "href");
                ConvertAttribute(node, "xlink:href");
            }

            void ConvertAttribute(HtmlNode n, string attributeName)
            {
                var attributeValue = n.GetAttributeValue(attributeName, "");
                if (!string.IsNullOrEmpty(attributeValue))
                {
                    n.SetAttributeValue(attributeName, CompressBase64(attributeValue));
                }
            }

            foreach (var childNode in node.ChildNodes)
            {
                CompressImages(childNode);
            }
        }


        private void UpdateDomToMarkSegments()
        {
            // Assumes html and body exist; only text elements under body are marked.
            var htmlBody = HtmlDocument.DocumentNode.SelectSingleNode("html").SelectSingleNode("body");
            HandleTextTagsIn(htmlBody);
        }

        private void HandleTextTagsIn(HtmlNode node)
        {
            foreach (var childNode in node.ChildNodes)
            {
                // A text element is handled as a whole and not searched further; any other node is
                // searched recursively.
                if (childNode.NodeType == HtmlNodeType.Element && childNode.Name == "text")
                {
                    HandleTextTag(childNode);
                }
                else
                {
                    HandleTextTagsIn(childNode);
                }
            }
        }

        private void HandleTextTag(HtmlNode textTag)
        {
            // These steps must run in this order. Markers are created first, tspans holding only
            // markers are dissolved so those markers move up a level, and markers are then paired
            // into segment tspans, breaking a pair up around existing tags. Leftover markers and
            // empty tspans are removed last, once pairing has read the markers.
            _annotationToDummyNodeConverter.Convert(textTag, HtmlDocument);
            RemoveRedundantTSpansThatOnlyWrapSegmentMarkers(textTag);
            SegmentMarkerPairingLogic.PairUpMarkersToFormSegments(textTag,
                SegmentMarkerPairingLogic.InsersectHandlingMode.BreakUpMarkerAroundExistingTags,
                CreateTspanElement);
            RemoveRemainingDummyChildren(textTag);
        }

        private void RemoveRemainingDummyChildren(HtmlNode node)
        {
            var i = 0;
            // Removing at i without advancing lets the next sibling slide into slot i. Only kept
            // children are searched for deeper leftovers.
            while (i < node.ChildNodes.Count)
            {
                var child = node.ChildNodes[i];
                if (child is SegmentMarkerDummyNode || IsEmptyTSpan(child))
                {
                    node.ChildNodes.RemoveAt(i);
                }
                else
                {
                    ++i;
                    if (child.ChildNodes?.Count > 0)
                    {
                        RemoveRemainingDummyChildren(child);
                    }
                }
            }
        }

        /// <summary>
        /// A tspan counts as empty when every child is a text node with empty text. A tspan with no
        /// children also counts, since All is true on an empty sequence.
        /// </summary>
        public static bool IsEmptyTSpan(HtmlNode node)
        {
            if (node.Name == "tspan")
            {
                return node.ChildNodes.All(c => c is HtmlTextNode htmlTextNode && string.IsNullOrEmpty(htmlTextNode.Text));
            }
            return false;
        }

        /// <summary>
        /// Dissolves each tspan whose children are all marker nodes, moving those markers into the
        /// parent at the tspan's position, in their order. For [A, tspan[m1, m2], B], the tspan
        /// goes, m1 and m2 are inserted at 1 and 2 to give [A, m1, m2, B], and i ends at 3 on B. A
        /// tspan with no children is simply removed.
        /// </summary>
        private void RemoveRedundantTSpansThatOnlyWrapSegmentMarkers(HtmlNode parent)
        {
            int i = 0;
            while (i < parent.ChildNodes.Count)
            {
                var child = parent.ChildNodes[i];
                if (child.Name == "tspan")
                {
                    if (child.ChildNodes.All(x => x is SegmentMarkerDummyNode))
                    {
                        child.Remove();
                        while (child.ChildNodes.Count > 0)
                        {
                            var markerClone = child.ChildNodes[0];
                            markerClone.Remove();
                            parent.ChildNodes.Insert(i, markerClone);
                            ++i;
                        }

                        // continue skips recursion into the moved markers and leaves i on the next
                        // unvisited node.
                        continue;
                    }
                }

                RemoveRedundantTSpansThatOnlyWrapSegmentMarkers(child);
                ++i;
            }
        }

        /// <summary>
        /// Passed to the pairing logic as the factory for new tspan elements; the segment id goes
        /// into data-segment-id.
        /// </summary>
        private static HtmlNode CreateTspanElement(HtmlDocument owner, string segmentid)
        {
            var result = owner.CreateElement("tspan");
            result.SetAttributeValue("data-segment-id", segmentid);
            return result;
        }
    }
}
