using System;
using System.Text;
using Garletor.FileTypeSupport.Filters.FileProcessingCore.Sniffer;
using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;
using Garletor.FileTypeSupport.Filters.Odf.Parser.Feeder;
using Garletor.FileTypeSupport.Filters.Odf.Parser.StyleManager;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Odf.Parser
{
    /// <summary>
    /// Reads the body of an OpenDocument package's content part: each text paragraph and heading
    /// becomes translatable content between two structure tags, its spans inline tag pairs with
    /// the formatting of their styles, and what stands between paragraphs structure as it is
    /// written, so the writer can put the body back together.
    /// </summary>
    internal class OdfParser : AbstractNativeFileParser, INativeContentCycleAware
    {
        private string inputFilePath;
        private ArchiveManager archive;
        private StylesManager stylesManager;
        private readonly StringBuilder skeleton = new StringBuilder();

        public void SetFileProperties(IFileProperties properties)
        {
            inputFilePath = properties.FileConversionProperties.InputFilePath;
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
                Output.InlineEndTag(endTag);
                return;
            }
            var startTag = PropertiesFactory.CreateStartTagProperties(text);
            startTag.DisplayText = DisplayName(parser.CopyCurrentTag().Name);
            startTag.Formatting = stylesManager.GetFormatting(StringHelper.AttributeValue(text, "text:style-name"));
            startTag.CanHide = parser.TagID == Tags.TextSpanStart;
            Output.InlineStartTag(startTag);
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
