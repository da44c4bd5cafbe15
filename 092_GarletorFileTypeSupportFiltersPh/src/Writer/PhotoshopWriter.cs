/*
 * Writes the translated Photoshop file. SetFileProperties loads the original image, found through
 * the dependency file the parser registered. ProcessParagraphUnit uses each unit's layer index
 * metadata to find its text layer, then rebuilds that layer's text portions from the visited
 * segments. FileComplete saves the image to the output path and always disposes it.
 * ProcessParagraphUnit only works between SetFileProperties and FileComplete, while PsdImage is
 * loaded.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Autofac;
using Aspose.PSD.FileFormats.Psd;
using Aspose.PSD.FileFormats.Psd.Layers;
using Garletor.FileTypeSupport.Filters.Photoshop.Constants;
using Garletor.FileTypeSupport.Filters.Photoshop.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Photoshop.Parser.Formatting;
using Garletor.FileTypeSupport.Filters.Photoshop.Services.Writer;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Writer
{
    /// <summary>
    /// Writes the translated Photoshop image: the original is loaded again, the text portions of each translated text
    /// layer are made anew from its paragraph unit (styles from its tag pairs) and the image is saved.
    /// </summary>
    internal class PhotoshopWriter : AbstractBilingualFileTypeComponent, IBilingualWriter
    {
        /// <summary>
        /// Per-file state shared with the text portion processor: the target language, the
        /// collected portions and the paragraph formatting and font size.
        /// </summary>
        private readonly WriterContext _writerContext;
        private readonly TextPortionProcessor _textPortionProcessor;
        /// <summary>
        /// Protected and set only by SetOutputProperties; FileComplete needs it set for the output
        /// path.
        /// </summary>
        protected INativeOutputFileProperties _outputFileProperties;

        public PhotoshopWriter(IComponentContext componentContext)
        {
            _writerContext = componentContext.Resolve<WriterContext>();
            _textPortionProcessor = componentContext.Resolve<TextPortionProcessor>();
        }

        protected PsdImage PsdImage { get; private set; }

        public void Initialize(IDocumentProperties documentInfo)
        {
        }

        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
        }

        public void SetOutputProperties(INativeOutputFileProperties properties)
        {
            _outputFileProperties = properties;
        }

        public void SetFileProperties(IFileProperties fileInfo)
        {
            var conversionProperties = fileInfo.FileConversionProperties;
            _writerContext.TargetLanguage = conversionProperties.TargetLanguage;
            // The image stays open from here until FileComplete or Dispose releases it.
            PsdImage = (PsdImage)PsdImageLoader.Load(GetOriginalFilePath(conversionProperties));
        }

        public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // Structure units carry no layer text and are skipped.
            if (paragraphUnit.IsStructure)
            {
                return;
            }

            // Only the first context is read; it must carry the layer index metadata, or int.Parse
            // throws.
            var context = paragraphUnit.Properties.Contexts.Contexts.First();
            var layerIndex = int.Parse(context.GetMetaData(MetadataConstants.LayerIndexMetadataKey), CultureInfo.InvariantCulture);
            // An index that points at a layer that is not a text layer is left unchanged.
            if (!(PsdImage.Layers[layerIndex] is TextLayer textLayer))
            {
                return;
            }

            // Clearing the shared list first keeps portions of the previous unit out of this
            // layer.
            _writerContext.TextPortions.Clear();
            // When the context has no default formatting, an empty group is used, so the paragraph
            // formatting is never null.
            _writerContext.ParagraphFormattingGroup = context.DefaultFormatting ?? new FormattingGroup();
            // The first original portion's font size is the paragraph size; a layer with no
            // portions gives null.
            _writerContext.ParagraphFontSize = textLayer.TextData.Items.FirstOrDefault()?.Style.FontSize;
            // When the output is restricted to source, the source paragraph is written back
            // instead of the target. Null output properties select the target.
            var paragraph = _outputFileProperties?.ContentRestriction == ContentRestriction.Source ? paragraphUnit.Source : paragraphUnit.Target;
            // The visit must come before ReplaceTextPortions, which builds the new layer text from
            // the portions collected in the writer context.
            _textPortionProcessor.VisitChildren(paragraph);
            ReplaceTextPortions(textLayer);
        }

        /// <summary>
        /// Puts the portions made of the translation in place of the layer's; each takes the style of the original
        /// portion it came from (by its index) with the changes its tag pairs made.
        /// </summary>
        private void ReplaceTextPortions(TextLayer textLayer)
        {
            var textData = textLayer.TextData;
            var originalPortions = textData.Items;
            // Portions with empty text are skipped, so empty tag pairs do not turn into empty
            // style runs.
            foreach (var info in _writerContext.TextPortions.Where(portion => portion.Text.Length > 0))
            {
                var portion = textData.ProducePortion();
                // A portion whose index does not point into the original array falls back to the
                // first original portion. When the layer had no portions, only the tag pair style
                // is applied.
                var original = info.Index >= 0 && info.Index < originalPortions.Length ? originalPortions[info.Index] : originalPortions.FirstOrDefault();
                if (original != null)
                {
                    // The original style is copied first and the tag pair changes applied after
                    // it, so only the properties a tag pair set differ from the source text.
                    CopyStyle(original.Style, portion.Style);
                    portion.Paragraph = original.Paragraph;
                }

                ApplyStyle(info.Style, portion.Style);
                portion.Text = info.Text;
                textData.AddPortion(portion);
            }

            // New portions were appended after the originals. Removing indices from
            // originalPortions.Length - 1 down to 0 therefore deletes only the originals: with 3
            // originals and 2 new portions, indices 2, 1 and 0 go and the 2 new portions remain.
            // originalPortions is an array, so its length stays the original count.
            for (var index = originalPortions.Length - 1; index >= 0; index--)
            {
                textData.RemovePortion(index);
            }

            // The layer data is updated only after all portions have been replaced.
            textData.UpdateLayerData();
        }

        private static void CopyStyle(Aspose.PSD.FileFormats.Psd.Layers.Text.ITextStyle from, Aspose.PSD.FileFormats.Psd.Layers.Text.ITextStyle to)
        {
            to.FontSize = from.FontSize;
            to.FontIndex = from.FontIndex;
            to.AutoLeading = from.AutoLeading;
            to.Leading = from.Leading;
            to.Tracking = from.Tracking;
            to.Kerning = from.Kerning;
            to.HindiNumbers = from.HindiNumbers;
            to.FauxBold = from.FauxBold;
            to.FauxItalic = from.FauxItalic;
            to.Underline = from.Underline;
            to.Strikethrough = from.Strikethrough;
            to.FontBaseline = from.FontBaseline;
            to.BaselineShift = from.BaselineShift;
            to.FontCaps = from.FontCaps;
            to.FillColor = from.FillColor;
            to.StrokeColor = from.StrokeColor;
        }

        private static void ApplyStyle(TextPortionStyle style, Aspose.PSD.FileFormats.Psd.Layers.Text.ITextStyle to)
        {
            // A null style leaves the copied original style unchanged.
            if (style == null)
            {
                return;
            }

            // Each property is set only when the tag pairs gave it a value, so null means keep the
            // original.
            if (style.FontSize != null) to.FontSize = style.FontSize.Value;
            if (style.FontIndex != null) to.FontIndex = style.FontIndex.Value;
            if (style.AutoLeading != null) to.AutoLeading = style.AutoLeading.Value;
            if (style.Leading != null) to.Leading = style.Leading.Value;
            if (style.Tracking != null) to.Tracking = style.Tracking.Value;
            if (style.Kerning != null) to.Kerning = style.Kerning.Value;
            if (style.HindiNumbers != null) to.HindiNumbers = style.HindiNumbers.Value;
            if (style.FauxBold != null) to.FauxBold = style.FauxBold.Value;
            if (style.FauxItalic != null) to.FauxItalic = style.FauxItalic.Value;
            if (style.Underline != null) to.Underline = style.Underline.Value;
            if (style.Strikethrough != null) to.Strikethrough = style.Strikethrough.Value;
            if (style.FontBaseline != null) to.FontBaseline = style.FontBaseline.Value;
            if (style.BaselineShift != null) to.BaselineShift = style.BaselineShift.Value;
            if (style.FontCaps != null) to.FontCaps = style.FontCaps.Value;
            if (style.FillColor != null) to.FillColor = style.FillColor.Value;
            if (style.StrokeColor != null) to.StrokeColor = style.StrokeColor.Value;
        }

        /// <summary>
        /// Virtual, so a subclass can replace how the image is written while using DisposePsdImage
        /// to release it.
        /// </summary>
        public virtual void FileComplete()
        {
            try
            {
                PsdImage.Save(_outputFileProperties.OutputFilePath);
            }
            finally
            {
                // The image is disposed even if Save throws, so a failed save does not leave the
                // file open.
                DisposePsdImage();
            }
        }

        protected void DisposePsdImage()
        {
            // Setting the property to null after disposing lets FileComplete and then Dispose both
            // run without disposing twice.
            PsdImage?.Dispose();
            PsdImage = null;
        }

        public void Complete()
        {
        }

        public void Dispose()
        {
            DisposePsdImage();
        }

        private static string GetOriginalFilePath(IPersistentFileConversionProperties conversionProperties)
        {
            // The id must match the one the parser gives the dependency file in SetFileProperties.
            var dependency = conversionProperties.DependencyFiles.FirstOrDefault(file => file.Id == "Photoshop.DependencyFileId");
            if (dependency != null)
            {
                // Lookup order: the dependency file's current path if it exists, then its original
                // path, then the conversion's original path. If none of them exists, a
                // FileNotFoundException is thrown.
                if (dependency.FileExists)
                {
                    return dependency.CurrentFilePath;
                }
                if (File.Exists(dependency.OriginalFilePath))
                {
                    return dependency.OriginalFilePath;
                }
            }

            if (File.Exists(conversionProperties.OriginalFilePath))
            {
                return conversionProperties.OriginalFilePath;
            }

            throw new FileNotFoundException("The original Photoshop file was not found.", conversionProperties.OriginalFilePath);
        }
    }
}
