/*
 * Rebuilds the translated package. StartOfInput reopens the source package with the output path as
 * target. While content arrives, one markup string is collected per story or per document section,
 * from the structure tag that opens it to the one that closes it, and is then handed to the story
 * or document processor. EndOfInput calls Update and deletes the temporary archive. _translation
 * is null outside such a span, and everything sent then is dropped. _inParagraph and _openTags
 * track paragraphs and the inline tags still open within them. StartOfInput must run before any
 * content arrives.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Idml.Factories;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Common;
using Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Parser;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Idml.FrameworkImpl.Writer
{
    /// <summary>
    /// The IDML file type's writer. It reads the original package again (kept by the parser as its dependency file),
    /// puts together the translation of each story from what it is sent (&lt;story id="ID"&gt;, a P a paragraph unit,
    /// its texts escaped and its tags' content, &lt;/story&gt;), reads it into the story
    /// (<see cref="FileFormat.Export.BuildTargetStory"/>) and writes the story's part again; the document's own texts
    /// likewise (<see cref="FileFormat.Export.BuildDocument"/>). At the end the package's other parts are written
    /// again (styles, preferences, file information, document map) and packed into the output file.
    /// </summary>
    public class CFileWriter : AbstractNativeFileWriter, INativeContentCycleAware, ISettingsAware
    {
        /// <summary>
        /// Matches a whole start tag and captures its name, for example CharacterStyleRange from a
        /// CharacterStyleRange start tag with attributes. An end tag, or text without angle
        /// brackets, does not match.
        /// </summary>
        private static readonly Regex StartTagName = new Regex(@"^<([A-Za-z_][\w.\-]*)(\s[^<>]*)?>$");
        /// <summary>
        /// Matches a whole self-closing element, with or without attributes.
        /// </summary>
        private static readonly Regex EmptyElement = new Regex(@"^<[A-Za-z_][\w.\-]*(\s[^<>]*)?/>$");

        private readonly SettingsCollection _settings = new SettingsCollection();
        private readonly IFilterFactory _factory = new CFilterFactory();
        /// <summary>
        /// Names are pushed by InlineStartTag and popped by InlineEndTag or at paragraph end, so
        /// every tag written is closed within its paragraph.
        /// </summary>
        private readonly Stack<string> _openTags = new Stack<string>();
        private IPersistentFileConversionProperties _fileConversionProperties;
        private CDocumentExtractImpl _extract;
        private StringBuilder _translation;
        /// <summary>
        /// True only between ParagraphUnitStart and ParagraphUnitEnd inside a collected span. Text
        /// and inline tags are ignored outside it.
        /// </summary>
        private bool _inParagraph;

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            CFileParser.Populate(_settings, settingsBundle, configurationId);
        }

        public void SetFileProperties(IFileProperties properties)
        {
            _fileConversionProperties = properties.FileConversionProperties;
            _settings.FontMapping.SourceCulture = _fileConversionProperties.SourceLanguage?.CultureInfo;
            _settings.FontMapping.TargetCulture = _fileConversionProperties.TargetLanguage?.CultureInfo;
        }

        public void StartOfInput()
        {
            // Passing the output path selects the two-path Initialize in Open. No progress
            // callback is given.
            _extract = CFileParser.Open(GetSourceFilePath(), OutputProperties.OutputFilePath, _factory, _settings, null);
        }

        public void EndOfInput()
        {
            // Update runs only after every story and the document section have been processed by
            // the structure tag handling below.
            _extract.Update();
            _extract.DeleteTempArchive();
            _extract = null;
        }

        #region what the writer is sent

        public override void StructureTag(IStructureTagProperties tagInfo)
        {
            var content = tagInfo.TagContent ?? string.Empty;
            // A story start or the document open tag starts a fresh buffer, dropping any
            // unfinished previous one.
            if (content.StartsWith("<" + IdmlConstants.STORY_TAG + " ", System.StringComparison.Ordinal)
                || content == IdmlConstants.DOCUMENT_OPEN_TAG)
            {
                _translation = new StringBuilder(content);
                return;
            }
            // Structure tags outside a story or document span are ignored.
            if (_translation == null)
            {
                return;
            }
            _translation.Append(content);
            // The closing tags hand the finished string on. Other structure tags, such as the file
            // information, index and footnote tags, are simply appended.
            if (content == IdmlConstants.StoryEndTag)
            {
                UpdateStory(_translation.ToString());
                _translation = null;
            }
            else if (content == IdmlConstants.DOCUMENT_CLOSE_TAG)
            {
                UpdateDocument(_translation.ToString());
                _translation = null;
            }
        }

        public override void ParagraphUnitStart(IParagraphUnitProperties properties)
        {
            if (_translation != null)
            {
                _translation.Append('<').Append(IdmlConstants.ParagraphTag).Append('>');
                _inParagraph = true;
                // Tags left from a previous paragraph were already closed at its end, so the stack
                // starts empty for each paragraph.
                _openTags.Clear();
            }
        }

        public override void ParagraphUnitEnd()
        {
            if (_translation != null && _inParagraph)
            {
                // Tags still open are closed in reverse order. Example: cf then Link pushed give
                // the Link end tag, then the cf end tag, then the paragraph end tag.
                while (_openTags.Count > 0)
                {
                    _translation.Append("</").Append(_openTags.Pop()).Append('>');
                }
                _translation.Append("</").Append(IdmlConstants.ParagraphTag).Append('>');
                _inParagraph = false;
            }
        }

        public override void Text(ITextProperties textInfo)
        {
            if (_inParagraph)
            {
                // Text is escaped so that characters such as angle brackets stay text in the
                // collected markup.
                _translation.Append(XPathProcessor.EscapeText(textInfo.Text ?? string.Empty));
            }
        }

        /// <summary>
        /// A start tag keeps its markup where it is a start tag; a tag whose content is not one (added by hand) wraps
        /// its text without formatting.
        /// </summary>
        public override void InlineStartTag(IStartTagProperties tagInfo)
        {
            if (!_inParagraph)
            {
                return;
            }
            var content = (tagInfo.TagContent ?? string.Empty).Trim();
            var match = StartTagName.Match(content);
            // Content that is not a start tag, such as a tag added by hand, is written as the
            // CfStart markup, and the character style range name is pushed so the end tag closes
            // it.
            var name = match.Success ? match.Groups[1].Value : IdmlConstants.CHARSTYLERANGE_TAG;
            _translation.Append(match.Success ? content : IdmlConstants.CfStart);
            _openTags.Push(name);
        }

        public override void InlineEndTag(IEndTagProperties tagInfo)
        {
            if (_inParagraph && _openTags.Count > 0)
            {
                // The end tag's own content is not used; it closes the most recently opened name.
                // An end tag with nothing open is dropped.
                _translation.Append("</").Append(_openTags.Pop()).Append('>');
            }
        }

        /// <summary>
        /// A placeholder keeps its markup where it is an element; one without markup (an emoji) gives its text.
        /// </summary>
        public override void InlinePlaceholderTag(IPlaceholderTagProperties tagInfo)
        {
            if (!_inParagraph)
            {
                return;
            }
            var content = (tagInfo.TagContent ?? string.Empty).Trim();
            // Markup is kept when it is a self-closing element or parses as a single XML element.
            // Otherwise the escaped text equivalent is used if there is one, and if neither
            // applies nothing is written.
            if (EmptyElement.IsMatch(content) || IsElement(content))
            {
                _translation.Append(content);
            }
            else if (tagInfo.HasTextEquivalent)
            {
                _translation.Append(XPathProcessor.EscapeText(tagInfo.TextEquivalent));
            }
        }

        #endregion

        private void UpdateStory(string translation)
        {
            // The id is read from the start tag, and an empty string results when there is none.
            var id = Regex.Match(translation, "^<" + IdmlConstants.STORY_TAG + " id=\"([^\"]*)\"").Groups[1].Value;
            var document = _extract.DocumentParser.Document;
            CStory story = null;
            // The loop does not stop at the first match, so with duplicate ids the last story
            // wins.
            foreach (var item in document.Stories ?? new System.Collections.ArrayList())
            {
                if (item is CStory candidate && candidate.Id == id)
                {
                    story = candidate;
                }
            }
            // An unknown id gives a warning and the translation is skipped, while the rest of the
            // package is still written.
            if (story == null)
            {
                ReportMessage(this, StringResources.IDML_FILTER_NAME, ErrorLevel.Warning,
                    string.Format(CultureInfo.InvariantCulture, "The package has no story {0}; its translation is not written.", id), string.Empty);
                return;
            }
            // The part is read as at extraction so that the translation lines up with the same
            // structure. A missing part leaves the story unwritten without a message.
            if (!CParserVisitor.ReadStory(_factory, _extract.ExtractArchivePath, _settings, story))
            {
                return;
            }
            story.PreProcess(story);
            var storyProcessor = (CStoryProcessor)_factory.GetInstanceByName("CStoryProcessor");
            // The builder pass reads the translation into the story. The same processor is then
            // reinitialized for the generator pass, which writes the story's part from the result,
            // so the order matters.
            storyProcessor.Initialize(_factory, _settings, story, translation, RuleFileType.GENERATOR_BUILDER);
            storyProcessor.ProcessStoryXML();
            storyProcessor.Initialize(_factory, story, null, RuleFileType.GENERATOR, _settings);
            storyProcessor.ProcessStory();
        }

        private void UpdateDocument(string translation)
        {
            var documentProcessor = (CDocumentProcessor)_factory.GetInstanceByName("CDocumentProcessor");
            // The document's own texts are read back into the document with the builder rule type.
            documentProcessor.Initialize(_factory, _extract.DocumentParser.Document, RuleFileType.GENERATOR_BUILDER, translation);
            documentProcessor.ProcessDocumentXML();
        }

        /// <summary>
        /// The original package the parser read, kept as its dependency file; else the original path.
        /// </summary>
        private string GetSourceFilePath()
        {
            // Uses the dependency file with the parser's id: its current path if it exists, else
            // its original path. Failing both, the conversion's original path is used, and if none
            // exists an exception is thrown.
            foreach (var dependencyFile in _fileConversionProperties.DependencyFiles)
            {
                if (dependencyFile.Id != FrameworkImplConst.OriginalFileDependencyId)
                {
                    continue;
                }
                if (dependencyFile.FileExists)
                {
                    return dependencyFile.CurrentFilePath;
                }
                if (File.Exists(dependencyFile.OriginalFilePath))
                {
                    return dependencyFile.OriginalFilePath;
                }
            }
            if (File.Exists(_fileConversionProperties.OriginalFilePath))
            {
                return _fileConversionProperties.OriginalFilePath;
            }
            throw new FileTypeSupportException(string.Format(CultureInfo.InvariantCulture, StringResources.SourceFileNotFound, _fileConversionProperties.OriginalFilePath));
        }

        private static bool IsElement(string content)
        {
            // End tags and anything not starting with an angle bracket are never elements.
            if (!content.StartsWith("<", System.StringComparison.Ordinal) || content.StartsWith("</", System.StringComparison.Ordinal))
            {
                return false;
            }
            try
            {
                // Any content that parses as one element counts, for example an element holding
                // text.
                System.Xml.Linq.XElement.Parse(content);
                return true;
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the temporary archive when EndOfInput was not reached.
                _extract?.DeleteTempArchive();
                _extract = null;
            }
            base.Dispose(disposing);
        }
    }
}
