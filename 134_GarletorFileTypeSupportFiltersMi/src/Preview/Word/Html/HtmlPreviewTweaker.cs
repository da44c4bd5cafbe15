/*
 * Rewrites a Word-generated HTML preview file and saves the result to a target path.
 * AlterHtmlDataObjModel is the only entry point. It loads the input as UTF-8 into the shared
 * _htmlDocument field and adds script, style and compatibility meta to the head. It then
 * recompresses embedded image sources and turns annotation markers in the body into sig elements
 * before saving. Every private helper reads _htmlDocument, so it must be loaded first.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using HtmlAgilityPack;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.HtmlTweaking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Helpers.Html;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Office.Word.Resources;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Word.Html
{
    internal class HtmlPreviewTweaker
    {
        private readonly AnnotationToDummyNodeConverter _annotationToDummyNodeConverter;

        private HtmlDocument _htmlDocument;

        public HtmlPreviewTweaker()
        {
            _annotationToDummyNodeConverter = new AnnotationToDummyNodeConverter(new AnnotationTranscoder());
        }

        public void AlterHtmlDataObjModel(string inputHtml, string targetHtml)
        {
            // OptionWriteEmptyNodes makes Save write empty elements as closed nodes.
            _htmlDocument = new HtmlDocument
            {
                OptionWriteEmptyNodes = true
            };

            _htmlDocument.Load(inputHtml, Encoding.UTF8);

            UpdateDocumentHeader();

            CompressImages(_htmlDocument.DocumentNode);

            InsertSigElements();

            // FileMode.Create overwrites an existing target file or creates a new one.
            using(var destFile = new FileStream(targetHtml, FileMode.Create))
            {
                _htmlDocument.Save(destFile);
            }
        }

        private void UpdateDocumentHeader()
        {
            var scriptContent = WordPreviewResourcesProvider.GetScript();
            var script = _htmlDocument.CreateElement("script");
            script.ChildNodes.Append(_htmlDocument.CreateTextNode(scriptContent));

            var styleNode = _htmlDocument.CreateElement("style");
            var styleContent = WordPreviewResourcesProvider.GetCss();
            styleNode.ChildNodes.Append(_htmlDocument.CreateTextNode(styleContent));

            var iEmulateIe8Meta = _htmlDocument.CreateElement("meta");
            iEmulateIe8Meta.SetAttributeValue("http-equiv", "X-UA-Compatible");
            iEmulateIe8Meta.SetAttributeValue("content", "IE=edge");

            // The document must contain html and head elements, and the head must hold exactly one
            // meta named generator; otherwise this lookup throws.
            var head = _htmlDocument.DocumentNode.SelectSingleNode("html").SelectSingleNode("head");

            var generatorMeta = head.SelectNodes("meta").Single(node => node.Attributes["name"]?.Value == "generator");
            generatorMeta.Attributes["content"].Value = AssemblyNameAndVersionProvider.GetAsString();

            // These nodes are appended in this order, so they follow all existing head content as
            // meta, then style, then script.
            head.ChildNodes.Append(iEmulateIe8Meta);
            head.ChildNodes.Append(styleNode);
            head.ChildNodes.Append(script);
        }

        /// <summary>
        /// Walks the whole subtree depth first, and only img elements with a non-empty src have
        /// that value replaced by its compressed form.
        /// </summary>
        private void CompressImages(HtmlNode node)
        {
            if(node.Name == "img")
            {
                var base64 = node.GetAttributeValue("src", "");
                if(!string.IsNullOrEmpty(base64))
                {
                    node.SetAttributeValue("src", PreviewImageUtils.CompressBase64(base64));
                }
            }

            foreach(var child in node.ChildNodes)
            {
                CompressImages(child);
            }
        }

        /// <summary>
        /// Cleanup of spans and links runs first. Annotation text in the body is then converted to
        /// dummy nodes, and only after that are markers paired, with intersection handling set to
        /// Ignore and CreateSigElement as the wrapper factory.
        /// </summary>
        private void InsertSigElements()
        {
            var body = _htmlDocument.DocumentNode.SelectSingleNode("html").SelectSingleNode("body");

            RemoveEmptyDirectionalitySpans(body);

            RemoveHrefsFromAnchors(body);

            _annotationToDummyNodeConverter.Convert(body, _htmlDocument);

            SegmentMarkerPairingLogic.PairUpMarkersToFormSegments(body, SegmentMarkerPairingLogic.InsersectHandlingMode.Ignore, CreateSigElement);
        }

        /// <summary>
        /// For segment id 7 this yields a sig element with data-segment-id set to 7.
        /// </summary>
        private static HtmlNode CreateSigElement(HtmlDocument owner, string segmentId)
        {
            var sigNode = owner.CreateElement("sig");
            sigNode.SetAttributeValue("data-segment-id", segmentId);
            return sigNode;
        }

        private static void RemoveHrefsFromAnchors(HtmlNode node)
        {
            if(node.Name == "a")
            {
                // The index advances only when nothing was removed, because RemoveAt shifts the
                // next attribute into the current slot; every href is dropped while other
                // attributes stay.
                var index = 0;
                while(index < node.Attributes.Count)
                {
                    if(node.Attributes[index].Name == "href")
                    {
                        node.Attributes.RemoveAt(index);
                    }
                    else
                    {
                        index ++;
                    }
                }
            }

            foreach(var child in node.ChildNodes)
            {
                RemoveHrefsFromAnchors(child);
            }
        }

        private static void RemoveEmptyDirectionalitySpans(HtmlNode node)
        {
            if(node.ChildNodes == null || node.ChildNodes.Count == 0)
            {
                return;
            }

            for(var i = 0; i < node.ChildNodes.Count; i ++)
            {
                var child = node.ChildNodes[i];
                // A span is removed only when it has no children and exactly one attribute, named
                // dir. After a removal, i steps back so the shifted next sibling is not skipped;
                // every other child is searched recursively.
                if(child.ChildNodes.Count == 0
                   && child.Name == "span"
                   && child.Attributes.Count == 1
                   && child.Attributes[0].Name == "dir")
                {
                    child.Remove();
                    i --;
                }
                else
                {
                    RemoveEmptyDirectionalitySpans(child);
                }
            }
        }
    }
}
