/*
 * Rewrites preview HTML and saves it to a target file. It loads the input markup, removes link
 * targets and compresses embedded images throughout the body, and turns annotations into marker
 * nodes. It then pairs segment markers into "sig" elements named by segment id and writes the
 * result to the target path. The protected HtmlDocument field is replaced on each call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using HtmlAgilityPack;
using Daldavel.FileTypeSupport.Filters.AsposeCommon.Imaging;
using PreviewImageUtils = Daldavel.FileTypeSupport.Filters.AsposeCommon.Imaging.PreviewImageUtils;
using Garletor.FileTypeSupport.Filters.Markdown.Constants;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.HtmlTweaking;
using Match = System.Text.RegularExpressions.Match;
using Regex = System.Text.RegularExpressions.Regex;

namespace Garletor.FileTypeSupport.Filters.Markdown.Preview.Helpers
{
    internal class HtmlPreviewTweaker
    {
        private readonly AnnotationToDummyNodeConverter _annotationToDummyNodeConverter;
        protected HtmlDocument HtmlDocument;

        public HtmlPreviewTweaker()
        {
            _annotationToDummyNodeConverter =
                new AnnotationToDummyNodeConverter(new AnnotationTranscoder());
        }

        public virtual void AlterHtmlDataObjectModel(string inputHtml, string targetHtml)
        {
            // OptionWriteEmptyNodes makes HtmlAgilityPack write empty elements in self-closing
            // form.
            HtmlDocument = new HtmlDocument { OptionWriteEmptyNodes = true };
            HtmlDocument.LoadHtml(inputHtml);

            // Links and images are handled first, then annotations become marker nodes, which the
            // pairing step turns into segments.
            HtmlNode body = HtmlDocument.DocumentNode.SelectSingleNode("//body");
            CompresImagesAndRemoveHrefs(body);
            _annotationToDummyNodeConverter.Convert(body, HtmlDocument);
            SegmentMarkerPairingLogic.PairUpMarkersToFormSegments(
                body,
                SegmentMarkerPairingLogic.InsersectHandlingMode.OutputNode,
                CreateSigElement);

            // FileMode.Create overwrites any existing file at the target path.
            using (var fstr = new FileStream(targetHtml, FileMode.Create))
            {
                HtmlDocument.Save(fstr);
            }
        }

        private HtmlNode CreateSigElement(HtmlDocument owner, string segmentId)
        {
            var result = owner.CreateElement("sig");
            result.SetAttributeValue("name", segmentId);
            return result;
        }

        /// <summary>
        /// Walks every non-text descendant. It removes href from each anchor at any depth and
        /// passes each non-empty img src to CompressBase64; a missing or empty src is left
        /// unchanged.
        /// </summary>
        private void CompresImagesAndRemoveHrefs(HtmlNode node)
        {
            foreach (HtmlNode childNode in node.ChildNodes)
            {
                if (childNode.Name == "a")
                {
                    childNode.Attributes.Remove("href");
                }

                if (childNode.Name == "img")
                {
                    var base64 = childNode.GetAttributeValue("src", "");
                    if (!string.IsNullOrEmpty(base64))
                    {
                        childNode.SetAttributeValue("src", PreviewImageUtils.CompressBase64(base64));
                    }
                }

                if (!(childNode is HtmlTextNode))
                {
                    CompresImagesAndRemoveHrefs(childNode);
                }
            }
        }
    }
}
