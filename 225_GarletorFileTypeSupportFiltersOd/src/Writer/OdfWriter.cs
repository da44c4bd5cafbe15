using System.Collections.Generic;
using System.IO;
using Garletor.FileTypeSupport.Filters.FileProcessingCore.Sniffer;
using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;
using Garletor.FileTypeSupport.Filters.Odf.Parser.StyleManager;
using Garletor.FileTypeSupport.Filters.Odf.Writer.Merger;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Odf.Writer
{
    /// <summary>
    /// Writes the target package: each body the parser read (the document properties, the master
    /// styles with the headers and footers, the content, the bodies of embedded objects) is written
    /// into its part, which is copied from the original up to the body, given the body from the
    /// content the writer is given, and copied again after it. The first structure tag of a body
    /// names its part ("filePath"; the document's own parts are known by their body's tag).
    /// Formatting a translator applied gets automatic styles of its own in the part, and the styles
    /// of the text take the target language. A tag that keeps its original (metadata "full", the
    /// index marks) is written as that original.
    /// </summary>
    internal class OdfWriter : AbstractNativeFileWriter, INativeContentCycleAware
    {
        private const string UserStylePrefix = "T";

        private string originalFilePath;
        private OdfType documentType;
        private System.Globalization.CultureInfo targetLanguage;
        private ArchiveManager archive;
        private StylesManager stylesManager;
        private readonly Stack<BodyPart> parts = new Stack<BodyPart>();

        public void SetFileProperties(IFileProperties properties)
        {
            var conversion = properties.FileConversionProperties;
            originalFilePath = conversion.OriginalFilePath ?? conversion.InputFilePath;
            targetLanguage = conversion.TargetLanguage?.CultureInfo;
        }

        public void StartOfInput()
        {
            archive = new ArchiveManager(originalFilePath);
            archive.OpenStyleWriter();
            documentType = OdfSniffer.GetOdfType(originalFilePath);
            stylesManager = new StylesManager(documentType) { TargetLanguage = targetLanguage };
            stylesManager.ReadStyles(archive.GetSubFileInfo(OdfSubFiles.Styles));
            stylesManager.ReadStyles(archive.GetSubFileInfo(OdfSubFiles.Content));
        }

        private BodyPart Current => parts.Peek();

        public override void StructureTag(IStructureTagProperties tagInfo)
        {
            string content = tagInfo.TagContent;
            // The parser's marks around an embedded object's body are not part of the document.
            if (content == TagDirectory.EmbeddedFileStart || content == TagDirectory.EmbeddedFileEnd)
            {
                return;
            }
            string filePath = tagInfo.GetMetaData("filePath") ?? PartOfBody(content);
            if (filePath != null)
            {
                Open(filePath, content);
            }
            Current.Writer.WriteString(content);
            if (content.EndsWith(Current.EndTag, System.StringComparison.Ordinal))
            {
                Close();
            }
        }

        public override void Text(ITextProperties textInfo)
        {
            Current.Writer.WriteString(StringHelper.XmlTagsToText(textInfo.Text));
        }

        /// <summary>
        /// A start tag of formatting the translator applied ("&lt;cf bold=\"true\"&gt;") becomes a
        /// span with an automatic style for that formatting.
        /// </summary>
        public override void InlineStartTag(IStartTagProperties tagInfo)
        {
            string tagContent = tagInfo.TagContent;
            if (tagContent.StartsWith("<cf", System.StringComparison.Ordinal))
            {
                string styleName = Current.StylesUpdater.AddNewStyle(UserAppliedFormatting.GetFormattingType(tagContent), Current.StylesManager, UserStylePrefix);
                tagContent = "<text:span text:style-name=\"" + styleName + "\">";
            }
            Current.Writer.WriteString(tagInfo.GetMetaData("full") ?? tagContent);
        }

        public override void InlineEndTag(IEndTagProperties tagInfo)
        {
            Current.Writer.WriteString(tagInfo.GetMetaData("full") ?? (tagInfo.TagContent == "</cf>" ? "</text:span>" : tagInfo.TagContent));
        }

        public override void InlinePlaceholderTag(IPlaceholderTagProperties tagInfo)
        {
            Current.Writer.WriteString(tagInfo.GetMetaData("full") ?? tagInfo.TagContent);
        }

        public void EndOfInput()
        {
            while (parts.Count > 0)
            {
                Close();
            }
            archive.StyleWriter?.StylesUpdater.UpdateStyles();
            archive.Save(OutputProperties.OutputFilePath);
            archive.Dispose();
            archive = null;
        }

        protected override void Dispose(bool disposing)
        {
            while (parts.Count > 0)
            {
                parts.Pop().Dispose();
            }
            archive?.Dispose();
        }

        /// <summary>
        /// The part of the document itself whose body the structure tag opens, or null.
        /// </summary>
        private static string PartOfBody(string content)
        {
            if (content.StartsWith(TagDirectory.BodyStart, System.StringComparison.Ordinal))
            {
                return "content.xml";
            }
            if (content.StartsWith(TagDirectory.OfficeMasterStylesStart, System.StringComparison.Ordinal))
            {
                return "styles.xml";
            }
            return content.StartsWith(TagDirectory.MetaStart, System.StringComparison.Ordinal) ? "meta.xml" : null;
        }

        /// <summary>
        /// Starts writing the part anew: the merger reads the original part from a copy outside the
        /// package folder and copies it up to the body. The styles part's new styles go through the
        /// style writer, which writes them when the document is complete; an embedded object's
        /// styles are its own.
        /// </summary>
        private void Open(string filePath, string content)
        {
            var subFile = filePath == "meta.xml" ? OdfSubFiles.Meta : filePath == "styles.xml" ? OdfSubFiles.Styles : OdfSubFiles.Content;
            var info = new OdfSubFileInfo(subFile, Path.Combine(archive.RootPath, filePath.Replace('/', Path.DirectorySeparatorChar)));
            var part = new BodyPart { SourceCopyPath = Path.GetTempFileName() };
            File.Copy(info.FilePath, part.SourceCopyPath, true);
            part.EndTag = content.StartsWith(TagDirectory.MetaStart, System.StringComparison.Ordinal) ? TagDirectory.MetaEnd
                : content.StartsWith(TagDirectory.OfficeMasterStylesStart, System.StringComparison.Ordinal) ? TagDirectory.OfficeMasterStylesEnd
                : TagDirectory.BodyEnd;
            string folder = Path.GetDirectoryName(info.FilePath);
            if (folder == archive.RootPath.TrimEnd(Path.DirectorySeparatorChar))
            {
                part.StylesManager = stylesManager;
            }
            else
            {
                part.StylesManager = new StylesManager(documentType) { TargetLanguage = targetLanguage };
                part.StylesManager.ReadStyles(new OdfSubFileInfo(OdfSubFiles.Styles, Path.Combine(folder, "styles.xml")));
                part.StylesManager.ReadStyles(info);
            }
            if (subFile == OdfSubFiles.Styles && archive.StyleWriter != null)
            {
                part.StylesUpdater = archive.StyleWriter.StylesUpdater;
            }
            else
            {
                part.StylesUpdater = new StylesUpdater(info.FilePath, info);
                part.UpdatesStyles = true;
            }
            part.Writer = new NativeWriter(info.FilePath);
            part.Merger = new ContentMerger(part.SourceCopyPath, part.Writer, part.StylesManager, part.StylesUpdater, info);
            part.Merger.CopyUntilContent();
            parts.Push(part);
        }

        private void Close()
        {
            var part = parts.Pop();
            part.Merger.CopySinceContentEnd();
            part.Dispose();
            if (part.UpdatesStyles)
            {
                part.StylesUpdater.UpdateStyles();
            }
        }

        /// <summary>
        /// A part of the package whose body is being written.
        /// </summary>
        private sealed class BodyPart : System.IDisposable
        {
            public NativeWriter Writer { get; set; }

            public ContentMerger Merger { get; set; }

            public StylesManager StylesManager { get; set; }

            public StylesUpdater StylesUpdater { get; set; }

            /// <summary>
            /// True when the part's new styles are written into it as soon as it is complete.
            /// </summary>
            public bool UpdatesStyles { get; set; }

            public string SourceCopyPath { get; set; }

            public string EndTag { get; set; }

            public void Dispose()
            {
                Writer.Dispose();
                File.Delete(SourceCopyPath);
            }
        }
    }
}
