/*
 * Loads an HTML file as UTF-8, changes its DOM in four passes and saves the result to a second
 * path. The passes add header elements, strip link targets from anchors, compress image sources,
 * and turn encoded segment markers inside text elements into tspan elements that carry a
 * data-segment-id attribute. All passes share the HtmlDocument property, which only
 * AlterHtmlDataObjModel sets, so it has to run first. Within each text element, markers become
 * dummy nodes, tspans holding only markers are unwrapped, the pairing logic wraps content in
 * segment tspans, and then leftover dummies and empty tspans are dropped.
 */
using System;
using System.IO;
using System.Linq;
using HtmlAgilityPack;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Helpers.Html;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint.Html.Resources;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.HtmlTweaking;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.PowerPoint.Html
{
    /// <summary>
    /// Post-processes the preview HTML: adds the preview script, styles and meta tags to the header,
    /// removes link targets from anchors, compresses embedded images and turns the encoded segment
    /// markers inside <![CDATA[<text>]]> elements into <![CDATA[<tspan>]]> elements carrying a "data-segment-id" attribute.
    /// </summary>
    internal class PptxPreviewHtmlTweaker
    {
        private readonly AnnotationToDummyNodeConverter _annotationToDummyNodeConverter;

        HtmlDocument HtmlDocument { get; set; }

        public PptxPreviewHtmlTweaker()
        {
            _annotationToDummyNodeConverter = new AnnotationToDummyNodeConverter(new AnnotationTranscoder());
        }

        public virtual void AlterHtmlDataObjModel(string inputHtml, string targetHtml)
        { 
            // OptionWriteEmptyNodes makes HtmlAgilityPack write empty elements in closed form when
            // the document is saved.
            HtmlDocument = new HtmlDocument
            {
                OptionWriteEmptyNodes = true
            };
            HtmlDocument.Load(inputHtml, System.Text.Encoding.UTF8);

            UpdateDocumentHeader();
            RemoveHrefsFromAnchors(HtmlDocument.DocumentNode);
            CompressImages(HtmlDocument.DocumentNode);
            UpdateDomToMarkSegments();
            
            // FileMode.Create overwrites any existing file at targetHtml.
            using (var fileStream = new FileStream(targetHtml, FileMode.Create))
            {
                HtmlDocument.Save(fileStream);
            }
        }

        /// <summary>
        /// Expects a top-level html element that contains a head element; if either is missing, the
        /// lookup returns null and the next call on it fails.
        /// </summary>
        private void UpdateDocumentHeader()
        {
            var script = PptxPreviewResourcesProvider.GetScript();
            var scriptTagNode = HtmlDocument.CreateElement("script");
            scriptTagNode.ChildNodes.Append(HtmlDocument.CreateTextNode(Environment.NewLine + script + Environment.NewLine));

            var style = PptxPreviewResourcesProvider.GetCss();
            var styleTagNode = HtmlDocument.CreateElement("style");
            styleTagNode.ChildNodes.Append(HtmlDocument.CreateTextNode(Environment.NewLine + style + Environment.NewLine));
            
            var meta1TagNode = HtmlDocument.CreateElement("meta");
            meta1TagNode.SetAttributeValue("http-equiv", "X-UA-Compatible");
            meta1TagNode.SetAttributeValue("content", "IE=edge");

            var meta2TagNode = HtmlDocument.CreateElement("meta");
            meta2TagNode.SetAttributeValue("charset", @"UTF-8");

            var meta3TagNode = HtmlDocument.CreateElement("meta");
            meta3TagNode.SetAttributeValue("name", "generator");
            meta3TagNode.SetAttributeValue("content", AssemblyNameAndVersionProvider.GetAsString());

            var hatmlNode = HtmlDocument.DocumentNode.SelectSingleNode("html");
            var headNode = hatmlNode.SelectSingleNode("head");
            // SelectNodes returns null when nothing matches, hence the null-conditional. Only the
            // first X-UA-Compatible meta is removed before the new one is added.
            var metaTag = headNode.SelectNodes("meta")?.FirstOrDefault(x => x.GetAttributeValue("http-equiv", "") == "X-UA-Compatible");
            if (metaTag != null)
            {
                headNode.RemoveChild(metaTag);
            }
            // The new nodes are appended to the end of head in this order: the three meta tags,
            // then the style, then the script.
            headNode.ChildNodes.Append(meta1TagNode);
            headNode.ChildNodes.Append(meta2TagNode);
            headNode.ChildNodes.Append(meta3TagNode);
            headNode.ChildNodes.Append(styleTagNode);
            headNode.ChildNodes.Append(scriptTagNode);
        }
                 
        /// <summary>
        /// Walks the whole tree and strips both href and xlink:href from every a element, at any
        /// depth.
        /// </summary>
        private void RemoveHrefsFromAnchors (HtmlNode node)
        {
            if (node.Name == "a")
            {
                int i = 0;
                while (i < node.Attributes.Count)
                {
                    if (node.Attributes[i].Name == "href" || node.Attributes[i].Name == "xlink:href")
                    {
                        // The index stays put after a removal because later attributes shift down.
                        // For example, with [href, class], href is removed and class moves to
                        // index 0, where it is checked next.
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
            // The local function acts on the node of the current call. Missing or empty attributes
            // are left as they are.
            void ConvertAttribute(string attributeName)
            {
                var value = node.GetAttributeValue(attributeName, "");
                if (!string.IsNullOrEmpty(value))
                {
                    node.SetAttributeValue(attributeName, PreviewImageUtils.CompressBase64(value));
                }
            }

            if (node.Name == "img")
            {
                ConvertAttribute("src");
            }

            if (node.Name == "image")
            {
                ConvertAttribute("href");
                ConvertAttribute("xlink:href");
            }

            foreach (var child in node.ChildNodes)
            {
                CompressImages(child);
            }
        }

        /// <summary>
        /// The method searches for the <![CDATA[<text ...>]]> elements in overlays and replace
        /// the markers between the text spans with the appropriate <![CDATA[<tspan ...>]]> tags.
        /// The method is written for the purposes of the diagnostic interim format generation.
        /// </summary>
        private void UpdateDomToMarkSegments()
        {
            // Only the body is searched, so text elements in head are never touched.
            var html = HtmlDocument.DocumentNode.SelectSingleNode("html");
            var body = html.SelectSingleNode("body");

            HandleTextTagsIn(body);
        }

        private void HandleTextTagsIn(HtmlNode node)
        {
            foreach (var child in node.ChildNodes)
            {
                // Does not descend into a text element, so any text element nested inside another
                // one is only reached through HandleTextTag.
                if (child.NodeType == HtmlNodeType.Element && child.Name == "text")
                {
                    HandleTextTag(child);
                }
                else
                {
                    HandleTextTagsIn(child);
                }
            }
        }

        private void HandleTextTag(HtmlAgilityPack.HtmlNode textTag)
        {
            // The order matters. The converter creates the SegmentMarkerDummyNode nodes that the
            // next two steps look for, unwrapping places lone markers directly among the text
            // element's children before pairing, and cleanup runs last so it removes whatever
            // pairing did not use.
            _annotationToDummyNodeConverter.Convert(textTag, HtmlDocument);
            RemoveRedundantTSpansThatOnlyWrapSegmentMarkers(textTag);

            var intersectHandlingMode = SegmentMarkerPairingLogic.InsersectHandlingMode.TrimIntersectedMarkup;
            SegmentMarkerPairingLogic.PairUpMarkersToFormSegments(textTag, intersectHandlingMode, CreateTspanElement);
            RemoveRemainingDummyChildren(textTag);
        }

        private void RemoveRemainingDummyChildren(HtmlAgilityPack.HtmlNode node)
        {
            int i = 0;
            while (i < node.ChildNodes.Count)
            {
                HtmlNode child = node.ChildNodes[i];
                // A node is removed without recursing into it; a kept node advances i and is then
                // cleaned recursively. Emptiness is judged by the children the node has at that
                // moment.
                if ((child is SegmentMarkerDummyNode) || (IsEmptyTSpan(child)))
                {
                    node.ChildNodes.RemoveAt(i);
                }
                else 
                { 
                    i++;

                    if( child?.ChildNodes?.Count > 0 )
                    {
                        RemoveRemainingDummyChildren(child);
                    }
                }
            }
        }

        /// <summary>
        /// return true for tspan tags that have no text nodes or text nodes that are empty
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static bool IsEmptyTSpan(HtmlAgilityPack.HtmlNode node)
        {
            if (node.Name == "tspan")
            {
                // All returns true for a tspan with no children, so a childless tspan counts as
                // empty. Any element child makes the result false.
                return node.ChildNodes.All(c => (c is HtmlTextNode textNode) && string.IsNullOrEmpty(textNode.Text));
            }
            else 
                return false;
        }

        /// <summary>
        /// recurses and removes tspans whose children are all segment marker dummy nodes,
        /// moving those children up into the parent in place of the removed tspan.
        /// </summary>
        /// <param name="parent"></param>
        private void RemoveRedundantTSpansThatOnlyWrapSegmentMarkers(HtmlAgilityPack.HtmlNode parent)
        {
            int i = 0;
            while (i < parent.ChildNodes.Count)
            {
                HtmlNode child = parent.ChildNodes[i];
                if(child.Name == "tspan")
                {
                    // A tspan with no children also satisfies All and is removed with nothing
                    // moved up.
                    if (child.ChildNodes.All(x => x is SegmentMarkerDummyNode) )
                    {
                        // Detaching the tspan shifts the next sibling into index i. Each
                        // grandchild is then inserted at i and i advances, which keeps their
                        // order. For example, [A, tspan(M1, M2), B] becomes [A, M1, M2, B] with i
                        // left pointing at B.
                        child.Remove();
                        while (child.ChildNodes.Count > 0)
                        {
                            var grandchild = child.ChildNodes[0];
                            grandchild.Remove();
                            parent.ChildNodes.Insert(i, grandchild);
                            i++;
                        }
                        // Skips both the recursion and the increment, because i already points
                        // past the moved markers.
                        continue;
                    }
                }
                RemoveRedundantTSpansThatOnlyWrapSegmentMarkers(child);
                i++;
            }
        }

        /// <summary>
        /// Passed to the pairing logic as the factory for segment wrappers; segmentid is whatever
        /// id the pairing logic supplies.
        /// </summary>
        private static HtmlAgilityPack.HtmlNode CreateTspanElement(HtmlDocument owner, string segmentid)
        {
            HtmlAgilityPack.HtmlNode tspan = owner.CreateElement("tspan");
            tspan.SetAttributeValue("data-segment-id", segmentid);
            return tspan;
        }
    }
}
