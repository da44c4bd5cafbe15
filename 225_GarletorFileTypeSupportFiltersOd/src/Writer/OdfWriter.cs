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
    /// Writes the target package: the content part is copied from the original up to its body,
    /// the body is written from the content it is given, the rest is copied again; formatting a
    /// translator applied gets automatic styles of its own, and the styles of the text take the
    /// target language. The document properties, when the parser gives them, are written into the
    /// meta part the same way.
    /// </summary>
    internal class OdfWriter : AbstractNativeFileWriter, INativeContentCycleAware
    {
        private const string UserStylePrefix = "T";

        private string originalFilePath;
        private System.Globalization.CultureInfo targetLanguage;
        private ArchiveManager archive;
        private StylesManager stylesManager;
        private StylesUpdater contentStylesUpdater;
        private NativeWriter contentWriter;
        private ContentMerger contentMerger;
        private string sourceContentPath;
        private OdfSubFileInfo content;
        private NativeWriter writer;
        private NativeWriter metaWriter;
        private ContentMerger metaMerger;
        private string sourceMetaPath;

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
            stylesManager = new StylesManager(OdfSniffer.GetOdfType(originalFilePath)) { TargetLanguage = targetLanguage };
            stylesManager.ReadStyles(archive.GetSubFileInfo(OdfSubFiles.Styles));
            content = archive.GetSubFileInfo(OdfSubFiles.Content);
            stylesManager.ReadStyles(content);

            // The merger reads the original part from a copy outside the package folder while the
            // part itself is written anew.
            sourceContentPath = Path.GetTempFileName();
            File.Copy(content.FilePath, sourceContentPath, true);
            contentWriter = new NativeWriter(content.FilePath);
            contentStylesUpdater = new StylesUpdater(content.FilePath, content);
            contentMerger = new ContentMerger(sourceContentPath, contentWriter, stylesManager, contentStylesUpdater, content);
            contentMerger.CopyUntilContent();
            writer = contentWriter;
        }

        public override void StructureTag(IStructureTagProperties tagInfo)
        {
            if (tagInfo.TagContent.StartsWith(TagDirectory.MetaStart, System.StringComparison.Ordinal))
            {
                var meta = archive.GetSubFileInfo(OdfSubFiles.Meta);
                sourceMetaPath = Path.GetTempFileName();
                File.Copy(meta.FilePath, sourceMetaPath, true);
                writer = metaWriter = new NativeWriter(meta.FilePath);
                metaMerger = new ContentMerger(sourceMetaPath, metaWriter, stylesManager, new StylesUpdater(meta.FilePath, meta), meta);
                metaMerger.CopyUntilContent();
            }
            writer.WriteString(tagInfo.TagContent);
            if (writer == metaWriter && tagInfo.TagContent.EndsWith(TagDirectory.MetaEnd, System.StringComparison.Ordinal))
            {
                metaMerger.CopySinceContentEnd();
                metaWriter.Dispose();
                File.Delete(sourceMetaPath);
                writer = contentWriter;
            }
        }

        public override void Text(ITextProperties textInfo)
        {
            writer.WriteString(StringHelper.XmlTagsToText(textInfo.Text));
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
                string styleName = contentStylesUpdater.AddNewStyle(UserAppliedFormatting.GetFormattingType(tagContent), stylesManager, UserStylePrefix);
                tagContent = "<text:span text:style-name=\"" + styleName + "\">";
            }
            writer.WriteString(tagContent);
        }

        public override void InlineEndTag(IEndTagProperties tagInfo)
        {
            writer.WriteString(tagInfo.TagContent == "</cf>" ? "</text:span>" : tagInfo.TagContent);
        }

        public override void InlinePlaceholderTag(IPlaceholderTagProperties tagInfo)
        {
            writer.WriteString(tagInfo.TagContent);
        }

        public void EndOfInput()
        {
            contentMerger.CopySinceContentEnd();
            contentWriter.Dispose();
            contentStylesUpdater.UpdateStyles();
            archive.StyleWriter?.StylesUpdater.UpdateStyles();
            archive.Save(OutputProperties.OutputFilePath);
            archive.Dispose();
            archive = null;
            File.Delete(sourceContentPath);
        }

        protected override void Dispose(bool disposing)
        {
            contentWriter?.Dispose();
            archive?.Dispose();
        }
    }
}
