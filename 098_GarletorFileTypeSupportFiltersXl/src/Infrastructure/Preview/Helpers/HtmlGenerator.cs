/*
 * Builds an HTML preview by filling text and formatting spans from bilingual paragraphs into a
 * pre-rendered HTML document, then embeds a script, CSS and three JavaScript lookup tables. The
 * constructor parses the HTML, normalizes it to html/head/body, adds a generator meta tag, and
 * indexes the spans whose id contains 'm-tgroup_'. Each ProcessParagraphUnit call finds the span
 * for a paragraph id, moves the encoded GARLETOR annotation of each segment into the navigation
 * table, and walks the markup so that text and tag pairs become text nodes and nested spans under
 * that span. SaveHtml comes last: it closes the tables, injects them with the embedded script and
 * styles, and writes the document, or else writes a fixed not-supported page.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview.PreviewParser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview.Helpers
{
    internal class HtmlGenerator
    {
        /// <summary>
        /// Formatting correspondences per paragraph id. ProcessTagPair matches a tag pair's
        /// OriginalTagText metadata against their Id values.
        /// </summary>
        private readonly Dictionary<string, List<FormattingTagCorrespondence>> _nodesMap;

        private readonly HtmlDocument _document;
        /// <summary>
        /// JavaScript object-literal text for navigationDictionary, which maps decoded segment
        /// annotations to group ids. It is opened in InitializeDictionaries and closed in
        /// EndDictionaries.
        /// </summary>
        private StringBuilder _navigationDictionary;
        /// <summary>
        /// Object-literal text that maps "&lt;group id&gt;-&lt;original tag text&gt;" to the CSS
        /// class found in a formatting correspondence.
        /// </summary>
        private StringBuilder _tagPairDictionary;
        private StringBuilder _navigationDictionaryReverse;

        private List<FormattingTagCorrespondence> _currentFormattingCorrespondence;
        /// <summary>
        /// Insertion point of the walk. New text and spans are appended here; a tag pair moves it
        /// one level down and later back up to the parent.
        /// </summary>
        private HtmlNode _currentHtmlNode;
        private readonly AnnotationTranscoder _annotationTranscoder;
        private readonly string _garletorSlashEncoded;
        private readonly string _slashGarletorEncoded;
        /// <summary>
        /// Spans whose id contains 'm-tgroup_', keyed by that id. ProcessParagraphUnit needs the
        /// exact id to find its target.
        /// </summary>
        private readonly Dictionary<string, HtmlNode> _segmentsDictionary;
        /// <summary>
        /// Id of the paragraph being processed. It is the value in navigation entries and the
        /// prefix of tagPairDictionary keys.
        /// </summary>
        private string _currentGroupId;

        public HtmlGenerator(Dictionary<string, List<FormattingTagCorrespondence>> nodesMap, string htmlContent)
        {
            // With null or empty content the constructor returns before any field is set, so the
            // document, the maps and the script builders stay null.
            if (string.IsNullOrEmpty(htmlContent))
            {
                return;
            }
            _nodesMap = nodesMap;
            _currentFormattingCorrespondence = new List<FormattingTagCorrespondence>();

            _document = new HtmlDocument();
            _document.LoadHtml(htmlContent);

            // Runs before AddGeneratorNode, which adds a child to the head element and so needs
            // one to exist.
            RepairDocument();

            _segmentsDictionary = new Dictionary<string, HtmlNode>();
            AddGeneratorNode();
            // RepairDocument has already guaranteed a body element; the span lookup below runs
            // from it.
            _currentHtmlNode = _document.DocumentNode.ChildNodes.FindFirst("body");
            // This replaces the empty dictionary created above; with no matching span it stays
            // empty. ToDictionary throws on duplicate ids, so every 'm-tgroup_' id must be unique.
            _segmentsDictionary = _currentHtmlNode.SelectNodes("//span[contains(@id,'m-tgroup_')]")?.ToDictionary(n => n.Id) ?? new Dictionary<string, HtmlNode>();
            InitializeDictionaries();
            _annotationTranscoder = new AnnotationTranscoder();
            // Encoded forms of the two markers. Only their lengths are used, to cut the markers
            // off annotations in ExtractAnnotation.
            _garletorSlashEncoded = _annotationTranscoder.Encode("GARLETOR/");
            _slashGarletorEncoded = _annotationTranscoder.Encode("/GARLETOR");
        }

        /// <summary>
        /// Guarantees an html element that holds head and body. A document that already has both is
        /// left as it is. Otherwise missing elements are created, the existing html, head and body
        /// are detached, the remaining top-level nodes are sorted into head or body, and the three
        /// elements are reattached in that order.
        /// </summary>
        private void RepairDocument()
        {
            var bodyNode = _document.DocumentNode.SelectSingleNode("//body");
            var headNode = _document.DocumentNode.SelectSingleNode("//head");
            var htmlNode = _document.DocumentNode.SelectSingleNode("//html");

            if (bodyNode != null && headNode != null)
            {
                return;
            }

            if (headNode == null)
            {
                headNode = _document.CreateElement("head");
            }
            else
            {
                headNode.Remove();
            }

            if (bodyNode == null)
            {
                bodyNode = _document.CreateElement("body");
            }
            else
            {
                bodyNode.Remove();
            }

            if (htmlNode == null)
            {
                htmlNode = _document.CreateElement("html");
            }
            else
            {
                htmlNode.Remove();
            }

            // Runs after the three elements are detached, so they are not themselves swept into
            // the body.
            ShiftNodes(headNode, bodyNode);

            _document.DocumentNode.AppendChild(htmlNode);
            htmlNode.AppendChild(headNode);
            htmlNode.AppendChild(bodyNode);

            var docType = _document.DocumentNode.ChildNodes.FirstOrDefault(c => c is HtmlCommentNode && ((HtmlCommentNode)c).Comment.Contains("DOCTYPE"));
            // A DOCTYPE comment is inserted at index 0, ahead of the html element, when no
            // top-level comment containing "DOCTYPE" is found.
            if (docType == null)
            {
                docType = _document.CreateComment("<!DOCTYPE html>");
                _document.DocumentNode.ChildNodes.Insert(0, docType);
            }
        }

        /// <summary>
        /// Drains the document root one node at a time, in order. meta, script and style nodes go
        /// to head, and everything else, text included, goes to body. For
        /// "&lt;style/&gt;&lt;p&gt;x&lt;/p&gt;" the style lands in head and the paragraph in body.
        /// </summary>
        private void ShiftNodes(HtmlNode headNode, HtmlNode bodyNode)
        {
            var docChildNodes = _document.DocumentNode.ChildNodes;
            while (docChildNodes.Count > 0)
            {
                var currentNode = docChildNodes.First();
                currentNode.Remove();
                if (currentNode.Name == "meta"
                    || currentNode.Name == "script"
                    || currentNode.Name == "style")
                {
                    headNode.ChildNodes.Add(currentNode);
                }
                else
                {
                    bodyNode.AppendChild(currentNode);
                }
            }
        }

        /// <summary>
        /// Fills the span registered under id with this paragraph's content. For an unknown id it
        /// returns without adding anything, leaving _currentHtmlNode null and _currentGroupId
        /// already changed. Annotations are extracted before the walk so their marker text never
        /// reaches the HTML.
        /// </summary>
        public void ProcessParagraphUnit(IParagraph paragraph, string id)
        {
            _currentGroupId = id;
            if (!_segmentsDictionary.TryGetValue(id, out _currentHtmlNode))
            {
                return;
            }
            List<ISegment> segments;
            var currentParagraph = SelectSourceOrTarget(paragraph, out segments);
            ExtractAnnotation(segments);
            // A paragraph with no entry in the map is walked with an empty list, so every tag pair
            // falls back to BuildDefaultFormattingNode.
            _nodesMap.TryGetValue(id, out _currentFormattingCorrespondence);
            if (_currentFormattingCorrespondence == null)
            {
                _currentFormattingCorrespondence = new List<FormattingTagCorrespondence>();
            }
            WalkMarkupData(currentParagraph);
        }

        /// <summary>
        /// Call it once, after every paragraph, because it appends the closing of the three object
        /// literals. When preview is unsupported, only the embedded notSupported page is written
        /// and the document is ignored.
        /// </summary>
        public void SaveHtml(StreamWriter target, bool isPreviewSupported)
        {
            if (!isPreviewSupported)
            {
                WriteNotSupported(target);
                return;
            }
            // Closed before AddScript, which copies the builders' text into the script.
            EndDictionaries();
            var head = _document.DocumentNode.SelectSingleNode("//head");
            AddScript(head);
            AddCss(head);
            _document.Save(target);
        }

        private void WriteNotSupported(StreamWriter target)
        {
            // If the resource is missing, nothing is written to target.
            var notSupportedHtml = Assembly.GetExecutingAssembly().GetManifestResourceStream("Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview.Resources.notSupported.html");
            if (notSupportedHtml == null)
            {
                return;
            }
            using (var reader = new StreamReader(notSupportedHtml))
            {
                var result = reader.ReadToEnd();
                target.Write(result);
            }
        }

        /// <summary>
        /// Each builder starts an assignment to an object literal. Entries end in commas, and
        /// EndDictionaries appends the closing brace.
        /// </summary>
        private void InitializeDictionaries()
        {
            _navigationDictionary = new StringBuilder();
            _navigationDictionary.Append("var navigationDictionary = {");

            _navigationDictionaryReverse = new StringBuilder();
            _navigationDictionaryReverse.Append("var navigationDictionaryReverse = {");

            _tagPairDictionary = new StringBuilder();
            _tagPairDictionary.AppendLine("var tagPairDictionary = {");
        }

        private void EndDictionaries()
        {
            _navigationDictionary.AppendLine("};");
            _navigationDictionaryReverse.AppendLine("};");
            _tagPairDictionary.AppendLine("};");
        }

        private void AddGeneratorNode()
        {
            var headNode = _document.DocumentNode.SelectSingleNode("//head");
            var metaNode = _document.CreateElement("meta");
            var nameAttribute = _document.CreateAttribute("name", "generator");
            var valueAttribute = _document.CreateAttribute("content", GetAssemblyNameAndVersion());
            metaNode.Attributes.Add(nameAttribute);
            metaNode.Attributes.Add(valueAttribute);

            headNode.ChildNodes.Add(metaNode);
        }

        private string GetAssemblyNameAndVersion()
        {
            var assembly = Assembly.GetExecutingAssembly();
            var assemblyName = assembly.GetName().Name;
            // Uses the file version of the file at the assembly's Location, not the assembly
            // version.
            var assemblyVersion = FileVersionInfo.GetVersionInfo(assembly.Location);
            return $"{assemblyName} {assemblyVersion.FileVersion}";
        }

        /// <summary>
        /// Takes the first text item of each segment as an encoded GARLETOR annotation. It drops as
        /// many leading characters as the encoded "GARLETOR/" has and as many trailing characters
        /// as the encoded "/GARLETOR" has, decodes the middle, removes the text item and records a
        /// navigation entry. For key "p1DELIMITER3" in group g the entry is "p1DELIMITER3" : "g",.
        /// A segment with no text item is skipped.
        /// </summary>
        private void ExtractAnnotation(List<ISegment> segments)
        {
            foreach (var segment in segments)
            {
                var text = segment.AllSubItems.FirstOrDefault(s => s is IText) as IText;

                if (text == null)
                {
                    continue;
                }
                var annotation = text.Properties.Text;
                // Substring throws ArgumentOutOfRangeException when the text is shorter than the
                // two encoded markers together.
                var innerText = _annotationTranscoder.Decode(annotation.Substring(_garletorSlashEncoded.Length,
                    annotation.Length - (_slashGarletorEncoded.Length + _garletorSlashEncoded.Length)));
                text.RemoveFromParent();
                _navigationDictionary.AppendLine($"\"{EscapeJavaScriptString(innerText)}\" : \"{EscapeJavaScriptString(_currentGroupId)}\",");
            }
        }

        private static string EscapeJavaScriptString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            var builder = new StringBuilder(value.Length);
            foreach (var c in value)
            {
                switch (c)
                {
                    case '\\':
                        builder.Append("\\\\");
                        break;
                    case '"':
                        builder.Append("\\\"");
                        break;
                    case '\'':
                        builder.Append("\\'");
                        break;
                    case '\n':
                        builder.Append("\\n");
                        break;
                    case '\r':
                        builder.Append("\\r");
                        break;
                    case '\t':
                        builder.Append("\\t");
                        break;
                    case '<':
                    case '>':
                    case '&':
                    case '\u2028':
                    case '\u2029':
                        builder.AppendFormat("\\u{0:x4}", (int)c);
                        break;
                    default:
                        if (c < ' ')
                        {
                            builder.AppendFormat("\\u{0:x4}", (int)c);
                        }
                        else
                        {
                            builder.Append(c);
                        }
                        break;
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Picks the paragraph to render and returns its segments through the out list. A source
        /// paragraph is used as is, and a target is used when any of its segments has content. A
        /// target whose segments are all empty, or that has none, is replaced by the parent's
        /// source, so untranslated units still show text.
        /// </summary>
        private IParagraph SelectSourceOrTarget(IParagraph paragraph, out List<ISegment> segments)
        {
            segments = paragraph.AllSubItems.OfType<ISegment>().ToList();
            if (paragraph.IsSource)
            {
                return paragraph;
            }
            var doContainSegments = segments.Where(segment => segment.Any()).ToList();
            if (doContainSegments.Any())
            {
                return paragraph;
            }
            var sourceParagraph = paragraph.Parent.Source;
            segments = sourceParagraph.AllSubItems.OfType<ISegment>().ToList();
            return sourceParagraph;
        }

        /// <summary>
        /// Depth-first walk that mirrors the markup structure in HTML. A tag pair gets a span,
        /// other containers are entered without a new node, text becomes a text node, locked
        /// content is entered through its Content, and any other item adds nothing. Tag pairs are
        /// tested first because they are also containers and would otherwise lose their span.
        /// </summary>
        private void WalkMarkupData(IAbstractMarkupDataContainer container)
        {
            foreach (var markupData in container)
            {
                var tagPair = markupData as ITagPair;
                if (tagPair != null)
                {
                    ProcessTagPair(tagPair);
                    WalkMarkupData(tagPair);
                    // Pops back after the tag pair's content. Each ProcessTagPair branch pushes
                    // exactly one node, so this keeps the insertion point balanced.
                    _currentHtmlNode = _currentHtmlNode.ParentNode;
                    continue;
                }

                var markupContainer = markupData as IAbstractMarkupDataContainer;
                if (markupContainer != null)
                {
                    WalkMarkupData(markupContainer);
                    continue;
                }

                var text = markupData as IText;
                if (text != null)
                {
                    AddTextChild(text);
                    continue;
                }

                var lockedContent = markupData as ILockedContent;
                if (lockedContent != null)
                {
                    WalkMarkupData(lockedContent.Content);
                }
            }
        }

        private void AddTextChild(IText text)
        {
            var content = text.Properties.Text;
            var textNode = _document.CreateTextNode(content);
            _currentHtmlNode.AppendChild(textNode);
        }

        /// <summary>
        /// Finds the correspondence whose Id equals the pair's OriginalTagText metadata. Without
        /// one, the tag text itself is read as formatting codes.
        /// </summary>
        private void ProcessTagPair(ITagPair tagPair)
        {
            var originalTagContent = tagPair.StartTagProperties.GetMetaData("OriginalTagText");
            var correspondingContent = _currentFormattingCorrespondence.FirstOrDefault(c => c.Id == originalTagContent);
            if (correspondingContent == null)
            {
                BuildDefaultFormattingNode(originalTagContent);
                return;
            }
            var outputTagContent = correspondingContent.Content;
            // Pushes a plain span, since the caller still pops one level after the walk.
            if (string.IsNullOrEmpty(outputTagContent))
            {
                AddAndSetAsCurrent(_document.CreateElement("span"));
                return;
            }
            BuildHtmlNode(outputTagContent, originalTagContent);
        }

        /// <summary>
        /// Turns each formatting-code character into CSS: u underline, i italic, b bold, ^ raised
        /// smaller text, _ subscript. Backticks and unknown characters add nothing. For "bi" the
        /// style is "font-weight: bold; font-style: italic;".
        /// </summary>
        private void BuildDefaultFormattingNode(string content)
        {
            var spanNode = _document.CreateElement("span");
            var styleBuilder = new StringBuilder();
            foreach (var c in content)
            {
                switch (c)
                {
                    case '`':
                        continue;
                    case 'u':
                        styleBuilder.Append("text-decoration: underline; ");
                        break;
                    case 'i':
                        styleBuilder.Append("font-style: italic;");
                        break;
                    case 'b':
                        styleBuilder.Append("font-weight: bold; ");
                        break;
                    case '^':
                        styleBuilder.Append("position: relative; top: -0.5em; font-size: 80%; ");
                        break;
                    case '_':
                        styleBuilder.Append("vertical-align: sub; ");
                        break;
                }
            }

            var styleAttribute = _document.CreateAttribute("style", styleBuilder.ToString());
            spanNode.Attributes.Add(styleAttribute);
            AddAndSetAsCurrent(spanNode);
        }

        private void BuildHtmlNode(string content, string originalTagContent)
        {
            var spanNode = _document.CreateElement("span");
            // Only the first class="..." value is taken. Without one, the span gets no class and
            // no tagPairDictionary entry.
            var match = Regex.Match(content, "class=\\\"([^\\\"]+)\\\"");
            if (match.Success)
            {
                var className = match.Groups[1].Value;
                // For example, group g with tag text b and class hl gives "g-b" : "hl",.
                _tagPairDictionary.AppendLine($"\"{EscapeJavaScriptString($"{_currentGroupId}-{originalTagContent}")}\" : \"{EscapeJavaScriptString(className)}\",");
                var styleAttribute = _document.CreateAttribute("class", className);
                spanNode.Attributes.Add(styleAttribute);
            }

            AddAndSetAsCurrent(spanNode);
        }

        /// <summary>
        /// Appends node under the insertion point and descends into it; WalkMarkupData climbs back
        /// up with ParentNode.
        /// </summary>
        private void AddAndSetAsCurrent(HtmlNode node)
        {
            _currentHtmlNode.AppendChild(node);
            _currentHtmlNode = node;
        }

        /// <summary>
        /// Emits one script element in head that holds the three dictionary literals followed by
        /// the embedded script. If the resource is missing, nothing is added, so the dictionary
        /// data is not written either.
        /// </summary>
        private void AddScript(HtmlNode headerNode)
        {
            // add script file
            var scriptStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview.Resources.script.js");
            if (scriptStream == null)
            {
                return;
            }

            var scriptBuilder = new StringBuilder();
            using (var reader = new StreamReader(scriptStream))
            {
                var scriptText = reader.ReadToEnd();
                scriptBuilder.AppendLine(_navigationDictionary.ToString());
                scriptBuilder.AppendLine(_navigationDictionaryReverse.ToString());
                scriptBuilder.AppendLine(_tagPairDictionary.ToString());
                scriptBuilder.AppendLine(scriptText);
            }

            var scriptNode = _document.CreateElement("script");
            var typeAttribute = _document.CreateAttribute("type", "text/javascript");
            var languageAttribute = _document.CreateAttribute("language", "javascript");

            scriptNode.Attributes.Add(typeAttribute);
            scriptNode.Attributes.Add(languageAttribute);

            var textNode = _document.CreateTextNode(scriptBuilder.ToString());
            scriptNode.ChildNodes.Add(textNode);
            headerNode.ChildNodes.Add(scriptNode);
        }

        /// <summary>
        /// Copies the embedded styles.css into a style element in head; a missing resource adds
        /// nothing.
        /// </summary>
        private void AddCss(HtmlNode headerNode)
        {
            var css = Assembly.GetExecutingAssembly().GetManifestResourceStream("Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview.Resources.styles.css");
            if (css == null)
            {
                return;
            }

            var cssBuilder = new StringBuilder();
            using (var reader = new StreamReader(css))
            {
                var cssText = reader.ReadToEnd();
                cssBuilder.AppendLine(cssText);
            }

            var styleNode = _document.CreateElement("style");
            var typeAttribute = _document.CreateAttribute("type", "text/css");

            styleNode.Attributes.Add(typeAttribute);

            var textNode = _document.CreateTextNode(cssBuilder.ToString());
            styleNode.ChildNodes.Add(textNode);
            headerNode.ChildNodes.Add(styleNode);
        }
    }
}
