using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.FileProcessingCore.Sniffer;
using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;
using Garletor.FileTypeSupport.Filters.Odf.Parser.FeatureHandlers;
using Garletor.FileTypeSupport.Filters.Odf.Parser.Feeder;
using Garletor.FileTypeSupport.Filters.Odf.Parser.StyleManager;
using Garletor.FileTypeSupport.Filters.Odf.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Odf.Parser
{
    /// <summary>
    /// Reads the body of an OpenDocument package's content part: each text paragraph and heading
    /// becomes translatable content between two structure tags, its spans inline tag pairs with
    /// the formatting of their styles, and what stands between paragraphs structure as it is
    /// written, so the writer can put the body back together. The document properties, as the
    /// settings choose, come first, from the meta part. Text in a span of a non-translatable style
    /// is locked (Inline) or left in the structure (Structure).
    /// </summary>
    internal class OdfParser : AbstractNativeFileParser, INativeContentCycleAware, ISettingsAware
    {
        private readonly OdfSettings settings = new OdfSettings();
        private readonly UserSettingsNonTranslatableStyles nonTranslatableStyles = new UserSettingsNonTranslatableStyles();
        private int nonTranslatableDepth;
        private TagProperty nonTranslatableAs;
        private string inputFilePath;
        private ArchiveManager archive;
        private StylesManager stylesManager;
        private readonly StringBuilder skeleton = new StringBuilder();

        public void SetFileProperties(IFileProperties properties)
        {
            inputFilePath = properties.FileConversionProperties.InputFilePath;
        }

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            settings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            nonTranslatableStyles.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }

        public void StartOfInput()
        {
        }

        public void EndOfInput()
        {
        }

        protected override void BeforeParsing()
        {
            archive = new ArchiveManager(inputFilePath);
            stylesManager = new StylesManager(OdfSniffer.GetOdfType(inputFilePath));
            stylesManager.ReadManifest(archive.GetManifestInfo());
            stylesManager.ReadStyles(archive.GetSubFileInfo(OdfSubFiles.Styles));
            stylesManager.ReadStyles(archive.GetSubFileInfo(OdfSubFiles.Content));
        }

        protected override bool DuringParsing()
        {
            var meta = archive.GetSubFileInfo(OdfSubFiles.Meta);
            if (settings.DocumentPropertiesExtractMode != DocumentPropertiesExtractMode.DoNotExtract && File.Exists(meta.FilePath))
            {
                ParseMeta(meta);
            }
            var content = archive.GetSubFileInfo(OdfSubFiles.Content);
            using (var feeder = new StreamFeeder(content.FilePath))
            {
                var parser = new TagParser(feeder, content) { IgnoreSpace = false };
                parser.SetStyleManager(stylesManager);
                bool inBody = false;
                while (parser.Next())
                {
                    if (!inBody)
                    {
                        inBody = parser.TagID == Tags.BodyStart;
                        if (!inBody)
                        {
                            continue;
                        }
                    }
                    ParseToken(parser);
                    if (parser.TagID == Tags.BodyEnd)
                    {
                        break;
                    }
                    OnProgress(parser.Progress());
                }
            }
            FlushSkeleton();
            return false;
        }

        protected override void AfterParsing()
        {
            archive?.Dispose();
            archive = null;
        }

        protected override void Dispose(bool disposing)
        {
            archive?.Dispose();
            archive = null;
        }

        /// <summary>
        /// The meta element, from its start tag to its end tag, through MetaHandler: the properties
        /// it leaves as text are offered for translation, the rest stays in the structure.
        /// </summary>
        private void ParseMeta(OdfSubFileInfo meta)
        {
            var parts = new List<OdfPart>();
            var metaHandler = new MetaHandler(parts, settings);
            using (var feeder = new StreamFeeder(meta.FilePath))
            {
                var parser = new TagParser(feeder, meta) { IgnoreSpace = false };
                while (parser.Next())
                {
                    if (parser.TagID != Tags.MetaStart && !metaHandler.IsNeedsDelay)
                    {
                        continue;
                    }
                    parts.Add(new OdfPart(parser));
                    metaHandler.Handle();
                    if (!metaHandler.IsNeedsDelay)
                    {
                        break;
                    }
                }
            }
            foreach (var part in parts)
            {
                if (part.Type == TagType.Text)
                {
                    FlushSkeleton();
                    Output.Text(PropertiesFactory.CreateTextProperties(StringHelper.TextToXmlTags(part.Tag.Text)));
                }
                else
                {
                    skeleton.Append(part.FullData ?? part.Tag.Text);
                }
            }
            FlushSkeleton();
        }

        private void ParseToken(TagParser parser)
        {
            string text = parser.ParsedText;
            bool isParagraphTag = parser.TagID == Tags.ParagraphStart || parser.TagID == Tags.HeadingStart
                || parser.TagID == Tags.ParagraphEnd || parser.TagID == Tags.HeadingEnd;
            // A paragraph's own start and end tags (the outermost ones) stay in the skeleton.
            if (!parser.IsInTextParagraph || (isParagraphTag && IsOutermostParagraphTag(parser)))
            {
                skeleton.Append(text);
                return;
            }
            // A span of a non-translatable style, counted to its own end tag, is locked or kept in the structure.
            bool wasNonTranslatable = nonTranslatableDepth > 0;
            if (parser.IsTag && (wasNonTranslatable || IsNonTranslatableStyle(text)))
            {
                nonTranslatableDepth += text.StartsWith("</", StringComparison.Ordinal) ? -1 : StringHelper.IsClosedTag(text) ? 0 : 1;
            }
            if (nonTranslatableAs == TagProperty.Structure && (wasNonTranslatable || nonTranslatableDepth > 0))
            {
                skeleton.Append(text);
                return;
            }
            FlushSkeleton();
            if (!parser.IsTag)
            {
                Output.Text(PropertiesFactory.CreateTextProperties(StringHelper.TextToXmlTags(text)));
                return;
            }
            if (StringHelper.IsClosedTag(text))
            {
                var placeholder = PropertiesFactory.CreatePlaceholderTagProperties(text);
                placeholder.DisplayText = DisplayName(parser.CopyCurrentTag().Name);
                switch (parser.TagID)
                {
                    case Tags.MultiplySpaces:
                        placeholder.TextEquivalent = new string(' ', int.Parse(StringHelper.AttributeValue(text, "text:c", "1")));
                        break;
                    case Tags.Tab:
                        placeholder.TextEquivalent = "\t";
                        break;
                    case Tags.LineBreak:
                        placeholder.TextEquivalent = "\n";
                        placeholder.IsSoftBreak = true;
                        break;
                }
                Output.InlinePlaceholderTag(placeholder);
                return;
            }
            if (text.StartsWith("</", StringComparison.Ordinal))
            {
                var endTag = PropertiesFactory.CreateEndTagProperties(text);
                endTag.DisplayText = DisplayName(parser.CopyCurrentTag().Name);
                if (wasNonTranslatable && nonTranslatableDepth == 0)
                {
                    Output.LockedContentEnd();
                }
                Output.InlineEndTag(endTag);
                return;
            }
            var startTag = PropertiesFactory.CreateStartTagProperties(text);
            startTag.DisplayText = DisplayName(parser.CopyCurrentTag().Name);
            startTag.Formatting = stylesManager.GetFormatting(StringHelper.AttributeValue(text, "text:style-name"));
            startTag.CanHide = parser.TagID == Tags.TextSpanStart;
            Output.InlineStartTag(startTag);
            if (!wasNonTranslatable && nonTranslatableDepth > 0)
            {
                Output.LockedContentStart(PropertiesFactory.CreateLockedContentProperties(LockTypeFlags.Manual));
            }
        }

        private bool IsNonTranslatableStyle(string tag)
        {
            string styleName = StringHelper.AttributeValue(tag, "text:style-name");
            var rule = nonTranslatableStyles.NonTranslatableStyleMappingRules.FirstOrDefault(r => r.StyleName == styleName);
            if (rule != null)
            {
                nonTranslatableAs = rule.TagProperty;
            }
            return rule != null;
        }

        /// <summary>
        /// After the parser has counted it, an outermost start tag leaves the depth at 1 and an
        /// outermost end tag at 0.
        /// </summary>
        private static bool IsOutermostParagraphTag(TagParser parser)
        {
            bool isStart = parser.TagID == Tags.ParagraphStart || parser.TagID == Tags.HeadingStart;
            return isStart ? parser.ParagraphDepth == 1 : parser.ParagraphDepth == 0;
        }

        private void FlushSkeleton()
        {
            if (skeleton.Length == 0)
            {
                return;
            }
            Output.StructureTag(PropertiesFactory.CreateStructureTagProperties(skeleton.ToString()));
            skeleton.Clear();
        }

        /// <summary>
        /// "span" for "&lt;text:span", "a" for "&lt;/text:a&gt;".
        /// </summary>
        private static string DisplayName(string tagName)
        {
            string name = tagName.TrimStart('<', '/').TrimEnd('>');
            int colon = name.IndexOf(':');
            return colon >= 0 ? name.Substring(colon + 1) : name;
        }
    }
}
