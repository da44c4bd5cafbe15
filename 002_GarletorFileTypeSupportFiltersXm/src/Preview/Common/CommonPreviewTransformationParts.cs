/*
 * Rewrites an HTML preview into a new output file. It loads the input, replaces the head's
 * compatibility, charset and generator meta tags, and injects embedded CSS and script, then
 * reshapes the body. The head pass must run first, because GetOrAddHtmlWithBodyElement makes sure
 * an html element with a body exists, and the body pass then looks that body up. In the body,
 * anchors are rewritten, annotations become dummy nodes, and marker pairs are turned into sig
 * elements that carry a segment id. Separate helpers write a JSON manifest naming the index file
 * and turn zero-width character entities back into literal characters.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using HtmlAgilityPack;
using Newtonsoft.Json;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.HtmlTweaking;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.Common
{
    internal static class CommonPreviewTransformationParts
    {
        /// <summary>
        /// RemoveAnnotationCharacters trims these three characters from href ends, and
        /// GetContentWithAnnotationUnescaped produces them from their entity spellings.
        /// </summary>
        private const char ZeroWidthSpace = '\u200B';
        private const char ZeroWidthNonJoiner = '\u200C';
        private const char ZeroWidthJoiner = '\u200D';
        private const string ResourcesPrefix = "Preview.XsltPreview.";

        private static readonly string ScriptResource = ResourcesPrefix + "script.js";
        private static readonly string StyleResource = ResourcesPrefix + "styles.css";

        public static void ModifyPreviewHtml(string inputPath, string outputPath,
            SegmentMarkerPairingLogic.InsersectHandlingMode intersectHandlingMode
            = default(SegmentMarkerPairingLogic.InsersectHandlingMode),
            Encoding encoding = null)
        {
            var document = new HtmlDocument();
            // Without an explicit encoding, the input is read with Encoding.Default.
            document.Load(inputPath, encoding ?? Encoding.Default);

            TweakHtmlHead(document);
            TweakHtmlBody(document, intersectHandlingMode);

            document.Save(outputPath);
        }

        /// <summary>
        /// Builds all new elements first. Then, for each of the three meta kinds, it removes at
        /// most the first existing match and appends the fresh element, so the new metas end up at
        /// the end of head, followed by style and then script.
        /// </summary>
        private static void TweakHtmlHead(HtmlDocument document)
        {
            HtmlNode scriptElement = document.CreateElement("script");
            scriptElement.ChildNodes.Append(document.CreateTextNode(EmbeddedResourceProvider.ReadContent(ScriptResource)));

            HtmlNode styleElement = document.CreateElement("style");
            styleElement.ChildNodes.Append(document.CreateTextNode(EmbeddedResourceProvider.ReadContent(StyleResource)));

            HtmlNode xUaCompatibleMetaElement = document.CreateElement("meta");
            xUaCompatibleMetaElement.SetAttributeValue("http-equiv", "X-UA-Compatible");
            xUaCompatibleMetaElement.SetAttributeValue("content", "IE=edge");

            HtmlNode charSetElement = document.CreateElement("meta");
            charSetElement.SetAttributeValue("charset", "utf-8");

            HtmlNode generatorMetaElement = document.CreateElement("meta");
            generatorMetaElement.SetAttributeValue("name", "generator");
            generatorMetaElement.SetAttributeValue("content", AssemblyNameAndVersionProvider.GetAsString());

            var head = GetOrAddHeadElement(document);
            // This snapshot is taken before anything is appended, so the removals below can only
            // hit meta children that already existed, never the new ones. It is null when head has
            // no meta child.
            HtmlNodeCollection metaElements = head.SelectNodes("meta");

            metaElements?.FirstOrDefault(x => x.GetAttributeValue("http-equiv", "") == "X-UA-Compatible")?.Remove();
            head.ChildNodes.Append(xUaCompatibleMetaElement);
            // Any meta with a charset attribute counts, whatever its value.
            metaElements?.FirstOrDefault(x => x.GetAttributeValue("charset", null) != null)?.Remove();
            head.ChildNodes.Append(charSetElement);
            // Unlike the other two checks, the generator name is compared case-insensitively.
            metaElements?.FirstOrDefault(x => string.Equals(
                x.GetAttributeValue("name", ""), "generator",
                StringComparison.OrdinalIgnoreCase))?.Remove();
            head.ChildNodes.Append(generatorMetaElement);

            head.ChildNodes.Append(styleElement);
            head.ChildNodes.Append(scriptElement);
        }

        private static void TweakHtmlBody(HtmlDocument document,
            SegmentMarkerPairingLogic.InsersectHandlingMode intersectHandlingMode)
        {
            // A descendant search suffices here, because TweakHtmlHead has already created a body
            // under html if none was present.
            HtmlNode body = document.DocumentNode.SelectSingleNode("//body");

            ProcessAnchors(body);

            new AnnotationToDummyNodeConverter(
                    new AnnotationTranscoder())
                .Convert(body, document);

            // The factory creates each sig element in the same document and tags it with
            // data-segment-id. intersectHandlingMode is passed through to the pairing logic
            // unchanged.
            SegmentMarkerPairingLogic.PairUpMarkersToFormSegments(
                body, intersectHandlingMode,
                (owner, segmentId) =>
                {
                    var sigElement = owner.CreateElement("sig");
                    sigElement.SetAttributeValue("data-segment-id", segmentId);
                    return sigElement;
                });
        }

        /// <summary>
        /// Returns html's own head if there is one. Otherwise it moves a head left at the document
        /// root under html, and failing that it creates a new head. In the last two cases head
        /// becomes html's first child. The root case arises because MoveNodesToBody skips head when
        /// it wraps loose root nodes.
        /// </summary>
        private static HtmlNode GetOrAddHeadElement(HtmlDocument document)
        {
            HtmlNode htmlElement = GetOrAddHtmlWithBodyElement(document);
            HtmlNode headElement = htmlElement.SelectSingleNode("head");
            if (headElement != null)
            {
                return headElement;
            }

            headElement = document.DocumentNode.SelectSingleNode("head");
            if (headElement != null)
            {
                headElement.Remove();
                htmlElement.ChildNodes.Insert(0, headElement);
                return headElement;
            }

            headElement = document.CreateElement("head");
            htmlElement.ChildNodes.Insert(0, headElement);

            return headElement;
        }

        /// <summary>
        /// Makes sure there is a root html element that contains a body. For example, a root
        /// fragment &lt;p&gt;x&lt;/p&gt; becomes html &gt; body &gt; p. A root head and body
        /// without html are moved whole into a new html. An html that lacks a body gets its
        /// non-head children wrapped in a new body.
        /// </summary>
        private static HtmlNode GetOrAddHtmlWithBodyElement(HtmlDocument document)
        {
            HtmlNode htmlElement = document.DocumentNode.SelectSingleNode("html");
            if (htmlElement == null)
            {
                htmlElement = document.CreateElement("html");

                if (document.DocumentNode.SelectSingleNode("body") == null)
                {
                    MoveNodesToBody(document, htmlElement, document.DocumentNode);
                }
                else
                {
                    MoveNodesToElement(document.DocumentNode, htmlElement);
                }

                document.DocumentNode.AppendChild(htmlElement);
            }
            else if (htmlElement.SelectSingleNode("body") == null)
            {
                MoveNodesToBody(document, htmlElement, htmlElement);
            }

            return htmlElement;
        }

        private static void MoveNodesToBody(HtmlDocument document, HtmlNode htmlElement, HtmlNode sourceNode)
        {
            HtmlNode bodyElement = document.CreateElement("body");
            MoveNodesToElement(sourceNode, bodyElement, true);
            htmlElement.AppendChild(bodyElement);
        }

        private static void MoveNodesToElement(HtmlNode sourceNode, HtmlNode targetNode, bool skipHead = false)
        {
            // ToList copies the children, because each move removes the node from the collection
            // being iterated.
            foreach (var node in sourceNode.ChildNodes.ToList())
            {
                // HtmlAgilityPack parses a DOCTYPE as a comment node. Leaving it in place keeps it
                // ahead of the html element that is appended later.
                if (node.NodeType == HtmlNodeType.Comment && node.OuterHtml.StartsWith("<!DOCTYPE",
                    StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                // When building a body, head stays behind so that GetOrAddHeadElement can later
                // place it under html.
                if (skipHead && string.Equals(node.Name, "head", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                node.Remove();
                targetNode.AppendChild(node);
            }
        }

        /// <summary>
        /// mainPreviewFile must start with folder: the prefix is cut off by length, and slashes are
        /// trimmed from both ends. For example, folder C:\out and file C:\out\html\index.html give
        /// IndexFile html\index.html. A file path shorter than folder makes Substring throw.
        /// </summary>
        public static void WritePreviewZipManifestFile(string folder, string mainPreviewFile)
        {
            var content = JsonConvert.SerializeObject(new
            {
                IndexFile = mainPreviewFile
                    .Substring(folder.Length)
                    .Trim('\\', '/')
            });

            File.WriteAllText(Path.Combine(folder, "garletor_preview_manifest.json"), content);
        }

        /// <summary>
        /// Only the decimal and named spellings listed here are replaced, so hexadecimal forms such
        /// as &amp;#x200B; stay as they are. The result is returned and the file is left unchanged.
        /// </summary>
        public static string GetContentWithAnnotationUnescaped(string inputPath)
        {
            return File.ReadAllText(inputPath)
                .Replace("&#8203;", $"{ZeroWidthSpace}")
                .Replace("&#8204;", $"{ZeroWidthNonJoiner}")
                .Replace("&zwnj;", $"{ZeroWidthNonJoiner}")
                .Replace("&#8205;", $"{ZeroWidthJoiner}")
                .Replace("&zwj;", $"{ZeroWidthJoiner}");
        }

        /// <summary>
        /// Recurses through every descendant. Only a elements with an href are changed: they get
        /// target _blank and rel noopener noreferrer, overwriting any existing values.
        /// </summary>
        private static void ProcessAnchors(HtmlNode node)
        {
            if (node.Name == "a")
            {
                var hrefAttribute = node.Attributes["href"];
                if (hrefAttribute != null)
                {
                    hrefAttribute.Value = RemoveAnnotationCharacters(hrefAttribute.Value);

                    AddOrUpdateAttribute(node, "target", "_blank");
                    AddOrUpdateAttribute(node, "rel", "noopener noreferrer");
                }
            }

            foreach (var childNode in node.ChildNodes)
            {
                ProcessAnchors(childNode);
            }
        }

        private static string RemoveAnnotationCharacters(string value)
        {
            return value?.Trim(ZeroWidthSpace, ZeroWidthNonJoiner, ZeroWidthJoiner);
        }

        private static void AddOrUpdateAttribute(HtmlNode node, string name, string value)
        {
            var attribute = node.Attributes[name];
            if (attribute == null)
            {
                node.Attributes.Add(name, value);
                return;
            }

            attribute.Value = value;
        }
    }
}
