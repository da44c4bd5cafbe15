using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Html.Infrastructure.Context;
using Garletor.FileTypeSupport.Filters.Html.Settings.Parser;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using HtmlAgilityPack;

namespace Garletor.FileTypeSupport.Filters.Html
{
    /// <summary>
    /// Single-pass bilingual parser: each run of text and inline elements inside a structure element
    /// becomes a paragraph unit with one segment; inline elements become tag pairs (with the
    /// formatting their rule gives), empty elements, comments and protected elements placeholders.
    /// Each unit keeps in its context where its content stands in the file, for the writer.
    /// </summary>
    internal sealed class HtmlParser : AbstractBilingualFileTypeComponent, IBilingualParser, INativeContentCycleAware, ISettingsAware
    {
        internal const string DependencyFileId = "Html.DependencyFileId";
        internal const string StartsAtKey = "StartsAt";
        internal const string EndsAtKey = "EndsAt";

        private static readonly Regex EntityReference = new Regex(@"&(#[0-9]+|#[xX][0-9a-fA-F]+|[a-zA-Z][a-zA-Z0-9]*);");
        private static readonly Regex Whitespace = new Regex(@"\s+");
        private static readonly string[] AlwaysRead = { "amp", "lt", "gt", "quot" };

        private SettingsContext _settings = new SettingsContext(HtmlFileTypeComponentBuilder.FileTypeDefinitionId);
        private IFileProperties _fileProperties;
        private string _source;
        private int _nextId;

        public IDocumentProperties DocumentProperties { get; set; }

        public IBilingualContentHandler Output { get; set; }

        public event EventHandler<ProgressEventArgs> Progress;

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _settings = new SettingsContext(configurationId);
            _settings.HtmlParserSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            _settings.HtmlEntitySettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            _settings.HtmlWhitespaceSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }

        public void SetFileProperties(IFileProperties properties)
        {
            _fileProperties = properties;
            var filePath = properties.FileConversionProperties.InputFilePath;
            var dependencyFile = PropertiesFactory.CreateDependencyFileProperties(filePath);
            dependencyFile.Id = DependencyFileId;
            dependencyFile.OriginalFilePath = filePath;
            dependencyFile.ExpectedUsage = DependencyFileUsage.Extraction;
            properties.FileConversionProperties.DependencyFiles.Add(dependencyFile);
            Output.Initialize(DocumentProperties);
            Output.SetFileProperties(properties);
        }

        public void StartOfInput()
        {
            if (!File.Exists(_fileProperties.FileConversionProperties.InputFilePath))
            {
                throw new FileTypeSupportException("The source file was not found.");
            }
        }

        public bool ParseNext()
        {
            _source = ReadSource(_fileProperties.FileConversionProperties.InputFilePath, _fileProperties.FileConversionProperties);
            var document = new HtmlDocument();
            document.LoadHtml(_source);
            _nextId = 1;
            ProcessContainer(document.DocumentNode, false);
            Progress?.Invoke(this, new ProgressEventArgs(100));
            return false;
        }

        public void EndOfInput()
        {
            Output.FileComplete();
            Output.Complete();
        }

        /// <summary>
        /// The text of the file in its encoding: the one the conversion names, else the one its byte
        /// order mark shows, else UTF-8.
        /// </summary>
        internal static string ReadSource(string path, IPersistentFileConversionProperties conversionProperties)
        {
            var encoding = conversionProperties.OriginalEncoding != null && conversionProperties.OriginalEncoding.IsSupported
                ? conversionProperties.OriginalEncoding.Encoding
                : new UTF8Encoding(false);
            using (var reader = new StreamReader(path, encoding, true))
            {
                return reader.ReadToEnd();
            }
        }

        private HtmlParserElement RuleOf(HtmlNode element)
        {
            return _settings.HtmlParserSettings.Elements.FirstOrDefault(rule =>
                string.Equals(rule.Name, element.Name, StringComparison.OrdinalIgnoreCase) &&
                rule.ConditionExpression.IsMatch(name => element.Attributes[name]?.Value));
        }

        private bool IsStructure(HtmlNode node)
        {
            return node.NodeType == HtmlNodeType.Element && RuleOf(node)?.TagType == RuleTagType.Structure;
        }

        private bool IsProtected(HtmlNode node)
        {
            return node.NodeType == HtmlNodeType.Element && RuleOf(node)?.ContentProtection == ContentProtection.Protected;
        }

        private void ProcessContainer(HtmlNode container, bool preserveWhitespace)
        {
            preserveWhitespace |= container.Name == "pre";
            var run = new List<HtmlNode>();
            foreach (var child in container.ChildNodes)
            {
                if (!IsStructure(child))
                {
                    run.Add(child);
                    continue;
                }

                EmitParagraph(container, run, preserveWhitespace);
                run.Clear();
                if (!IsProtected(child))
                {
                    ProcessContainer(child, preserveWhitespace);
                }
            }
            EmitParagraph(container, run, preserveWhitespace);
        }

        private bool HasText(HtmlNode node)
        {
            switch (node.NodeType)
            {
                case HtmlNodeType.Text:
                    return node.InnerText.Trim().Length > 0;
                case HtmlNodeType.Element:
                    return !IsProtected(node) && node.ChildNodes.Any(HasText);
                default:
                    return false;
            }
        }

        private void EmitParagraph(HtmlNode container, List<HtmlNode> run, bool preserveWhitespace)
        {
            // Nodes without text at both ends (white space, comments, empty elements) stay in the
            // skeleton of the file.
            var first = run.FindIndex(HasText);
            if (first < 0)
            {
                return;
            }
            var last = run.FindLastIndex(HasText);
            var nodes = run.GetRange(first, last - first + 1);

            var startsAt = nodes[0].OuterStartIndex;
            var endsAt = nodes[nodes.Count - 1].OuterStartIndex + nodes[nodes.Count - 1].OuterLength;
            var leading = 0;
            var trailing = 0;
            if (nodes[0].NodeType == HtmlNodeType.Text)
            {
                leading = nodes[0].OuterHtml.Length - nodes[0].OuterHtml.TrimStart().Length;
                startsAt += leading;
            }
            if (nodes[nodes.Count - 1].NodeType == HtmlNodeType.Text)
            {
                trailing = nodes[nodes.Count - 1].OuterHtml.Length - nodes[nodes.Count - 1].OuterHtml.TrimEnd().Length;
                endsAt -= trailing;
            }

            var id = (_nextId++).ToString(CultureInfo.InvariantCulture);
            var paragraphUnit = ItemFactory.CreateParagraphUnit(LockTypeFlags.Unlocked);
            paragraphUnit.Properties.ParagraphUnitId = new ParagraphUnitId(id);
            var context = PropertiesFactory.CreateContextInfo(container.Name == "#document" ? "html" : container.Name);
            context.DisplayName = context.ContextType;
            context.SetMetaData(StartsAtKey, startsAt.ToString(CultureInfo.InvariantCulture));
            context.SetMetaData(EndsAtKey, endsAt.ToString(CultureInfo.InvariantCulture));
            paragraphUnit.Properties.Contexts = PropertiesFactory.CreateContextProperties();
            paragraphUnit.Properties.Contexts.Contexts.Add(context);

            var segmentPairProperties = ItemFactory.CreateSegmentPairProperties();
            segmentPairProperties.Id = new SegmentId(id);
            var sourceSegment = ItemFactory.CreateSegment(segmentPairProperties);
            foreach (var node in nodes)
            {
                AddContent(sourceSegment, node, preserveWhitespace);
            }
            TrimText(sourceSegment, leading > 0, trailing > 0);
            paragraphUnit.Source.Add(sourceSegment);
            paragraphUnit.Target.Add(ItemFactory.CreateSegment(segmentPairProperties));
            Output.ProcessParagraphUnit(paragraphUnit);
        }

        private static void TrimText(ISegment segment, bool start, bool end)
        {
            if (start && segment.Count > 0 && segment[0] is IText first)
            {
                first.Properties.Text = first.Properties.Text.TrimStart();
            }
            if (end && segment.Count > 0 && segment[segment.Count - 1] is IText last)
            {
                last.Properties.Text = last.Properties.Text.TrimEnd();
            }
        }

        private void AddContent(IAbstractMarkupDataContainer container, HtmlNode node, bool preserveWhitespace)
        {
            switch (node.NodeType)
            {
                case HtmlNodeType.Text:
                    AddText(container, node.OuterHtml, preserveWhitespace);
                    return;
                case HtmlNodeType.Comment:
                    container.Add(Placeholder(node.OuterHtml, "comment"));
                    return;
            }

            var rule = RuleOf(node);
            var innerEnd = node.InnerStartIndex + node.InnerLength;
            var outerEnd = node.OuterStartIndex + node.OuterLength;
            if (rule?.ContentProtection == ContentProtection.Protected || node.EndNode == null || node.EndNode == node || HtmlNode.IsEmptyElement(node.Name))
            {
                container.Add(Placeholder(node.OuterHtml, node.Name));
                return;
            }

            var startTag = PropertiesFactory.CreateStartTagProperties(_source.Substring(node.OuterStartIndex, node.InnerStartIndex - node.OuterStartIndex));
            startTag.DisplayText = node.Name;
            if (rule != null && rule.Formatting.FormattingItems.Count > 0)
            {
                startTag.Formatting = PropertiesFactory.FormattingItemFactory.CreateFormatting();
                foreach (var item in rule.Formatting.FormattingItems)
                {
                    startTag.Formatting.Add(PropertiesFactory.FormattingItemFactory.CreateFormattingItem(item.Key, item.Value));
                }
            }
            var endTag = PropertiesFactory.CreateEndTagProperties(outerEnd > innerEnd ? _source.Substring(innerEnd, outerEnd - innerEnd) : string.Empty);
            endTag.DisplayText = node.Name;
            var tagPair = ItemFactory.CreateTagPair(startTag, endTag);
            foreach (var child in node.ChildNodes)
            {
                AddContent(tagPair, child, preserveWhitespace || node.Name == "pre");
            }
            container.Add(tagPair);
        }

        private IPlaceholderTag Placeholder(string content, string displayText)
        {
            var properties = PropertiesFactory.CreatePlaceholderTagProperties(content);
            properties.DisplayText = displayText;
            return ItemFactory.CreatePlaceholderTag(properties);
        }

        /// <summary>
        /// Character references and the entities the settings read become their characters; any other
        /// entity becomes a placeholder, so that the writer puts it back as it stood.
        /// </summary>
        private void AddText(IAbstractMarkupDataContainer container, string html, bool preserveWhitespace)
        {
            if (!preserveWhitespace && !_settings.HtmlWhitespaceSettings.PreserveWhitespace)
            {
                html = Whitespace.Replace(html, " ");
            }

            var readable = _settings.HtmlEntitySettings.ActiveMappings(false).GroupBy(mapping => mapping.Name)
                .ToDictionary(group => group.Key, group => group.First().Character);
            var text = new StringBuilder();
            var position = 0;
            foreach (Match match in EntityReference.Matches(html))
            {
                text.Append(html, position, match.Index - position);
                position = match.Index + match.Length;
                var name = match.Groups[1].Value;
                if (name[0] == '#')
                {
                    var code = name[1] == 'x' || name[1] == 'X'
                        ? int.Parse(name.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture)
                        : int.Parse(name.Substring(1), CultureInfo.InvariantCulture);
                    text.Append(char.ConvertFromUtf32(code));
                }
                else if (readable.TryGetValue(name, out var character))
                {
                    text.Append(character);
                }
                else if (AlwaysRead.Contains(name))
                {
                    text.Append((char)HtmlEntity.EntityValue[name]);
                }
                else
                {
                    AddPlainText(container, text);
                    container.Add(Placeholder(match.Value, match.Value));
                }
            }
            text.Append(html, position, html.Length - position);
            AddPlainText(container, text);
        }

        private void AddPlainText(IAbstractMarkupDataContainer container, StringBuilder text)
        {
            if (text.Length > 0)
            {
                container.Add(ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(text.ToString())));
                text.Clear();
            }
        }

        public void Dispose()
        {
        }
    }
}
