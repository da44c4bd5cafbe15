/*
 * Turns an illustration's alternative text into bilingual paragraph units, one for the title and
 * one for the description, and sends each to the content handler. Each public output method builds
 * a context info labelled by illustration type and name, wraps the text in a new paragraph unit,
 * and attaches metadata through a chain of private setters before handing the unit on. The
 * description path falls back to text held in the form-control context when the illustration has
 * none. The metadata step repeats that emptiness test to add the current sheet's path.
 */
using System;
using System.Drawing;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.AlternativeText;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Resources;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Drawings
{
    internal class IllustrationAltTextParagraphUnitOutputService
    {
        /// <summary>
        /// Read only when a form-control description is written, to tag it with the current sheet's
        /// path.
        /// </summary>
        private readonly ExcelParserContext _parserContext;
        /// <summary>
        /// Source of description text, looked up by illustration id, for illustrations whose own
        /// description is empty.
        /// </summary>
        private readonly FormControlAlternativeTextContext _formControlAlternativeTextContext;
        /// <summary>
        /// Held as a factory and invoked on each output call, so the handler is obtained when a
        /// unit is sent rather than once at construction.
        /// </summary>
        private readonly Func<IBilingualContentHandler> _contentHandler;
        private readonly GarletorFrameworkService _garletorFrameworkService;

        public IllustrationAltTextParagraphUnitOutputService(ExcelParserContext parserContext,
            FormControlAlternativeTextContext formControlAlternativeTextContext,
            Func<IBilingualContentHandler> contentHandler, GarletorFrameworkService garletorFrameworkService)
        {
            _parserContext = parserContext;
            _formControlAlternativeTextContext = formControlAlternativeTextContext;
            _contentHandler = contentHandler;
            _garletorFrameworkService = garletorFrameworkService;
        }

        /// <summary>
        /// Writes nothing when the title is null or empty. Otherwise the unit holds the title as
        /// its only source text and carries the title context and the title type value in its
        /// metadata.
        /// </summary>
        public void OutputAlternativeTextTitleParagraphUnit(Illustration illustration)
        {
            if (string.IsNullOrEmpty(illustration.AlternativeTextTitle)) return;

            var contextInfo = BuildAltTitleContextInfo(illustration);
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(contextInfo);
            var text = _garletorFrameworkService.CreateText(illustration.AlternativeTextTitle);

            paragraphUnit.Source.Add(text);
            // Metadata is set before the unit reaches the handler, so the handler sees it.
            SetAltTitleMetadata(paragraphUnit, illustration);
            _contentHandler().ProcessParagraphUnit(paragraphUnit);
        }

        public void OutputAlternativeTextDescriptionParagraphUnit(Illustration illustration)
        {
            var altTextDescription = illustration.AlternativeTextDescription;

            // The form-control lookup runs only when the illustration's own description is null or
            // empty, and if it also finds nothing, no unit is written. When it succeeds,
            // altTextDescription holds the looked-up text.
            if (string.IsNullOrEmpty(altTextDescription) &&
                !_formControlAlternativeTextContext
                    .TryGetFormControlIllustrationAlternativeText(illustration.Id, out altTextDescription))
                return;


            var contextInfo = BuildAltDescriptionContextInfo(illustration);
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(contextInfo);
            // Uses the local variable rather than illustration.AlternativeTextDescription, because
            // that property is empty when the text came from the form-control lookup.
            var text = _garletorFrameworkService.CreateText(altTextDescription);

            paragraphUnit.Source.Add(text);
            SetAltDescriptionMetadata(paragraphUnit, illustration);
            _contentHandler().ProcessParagraphUnit(paragraphUnit);
        }

        /// <summary>
        /// Chooses a type-specific label for the title context. FormControl has no case here, so it
        /// and any unlisted type fall to an empty label.
        /// </summary>
        private IContextInfo BuildAltTitleContextInfo(Illustration illustration)
        {
            string title;

            switch (illustration.Type)
            {
                case IllustrationType.TextBox:
                    title = ExcelStringResources.AlternativeTextBoxTitleContextInformationDescription;
                    break;
                case IllustrationType.Shape:
                    title = ExcelStringResources.AlternativeShapeTitleContextInformationDescription;
                    break;
                case IllustrationType.Picture:
                    title = ExcelStringResources.AlternativePictureTitleContextInformationDescription;
                    break;
                case IllustrationType.Group:
                    title = ExcelStringResources.AlternativeGroupTitleContextInformationDescription;
                    break;
                case IllustrationType.Chart:
                    title = ExcelStringResources.AlternativeChartTitleContextInformationDescription;
                    break;
                case IllustrationType.Diagram:
                    title = ExcelStringResources.AlternativeDiagramTitleContextInformationDescription;
                    break;
                default:
                    title = string.Empty;
                    break;
            }
            
            // With an empty label the text starts with the separator: an unlisted type named
            // Button 1 yields " - Button 1".
            var description = $"{title} - {illustration.Name}";
            // Title and description contexts share the same code and colour and differ only in
            // name and description text.
            return _garletorFrameworkService.CreateCustomContextInfo(ExcelStringResources.AlternativeTextContextInformationCode,
                ExcelStringResources.AlternativeTitleContextInformationName, description, Color.Silver);
        }
        
        /// <summary>
        /// Same layout as BuildAltTitleContextInfo but with description labels, and here
        /// FormControl has its own label because form-control text only comes through the
        /// description path.
        /// </summary>
        private IContextInfo BuildAltDescriptionContextInfo(Illustration illustration)
        {
            string title;

            switch (illustration.Type)
            {
                case IllustrationType.TextBox:
                    title = ExcelStringResources.AlternativeTextBoxDescriptionContextInformationDescription;
                    break;
                case IllustrationType.Shape:
                    title = ExcelStringResources.AlternativeShapeDescriptionContextInformationDescription;
                    break;
                case IllustrationType.Picture:
                    title = ExcelStringResources.AlternativePictureDescriptionContextInformationDescription;
                    break;
                case IllustrationType.Group:
                    title = ExcelStringResources.AlternativeGroupDescriptionContextInformationDescription;
                    break;
                case IllustrationType.Chart:
                    title = ExcelStringResources.AlternativeChartDescriptionContextInformationDescription;
                    break;
                case IllustrationType.Diagram:
                    title = ExcelStringResources.AlternativeDiagramDescriptionContextInformationDescription;
                    break;
                case IllustrationType.FormControl:
                    title = ExcelStringResources.AlternativeFormControlDescriptionContextInformationDescription;
                    break;
                default:
                    title = string.Empty;
                    break;
            }
            
            var description = $"{title} - {illustration.Name}";
            return _garletorFrameworkService.CreateCustomContextInfo(ExcelStringResources.AlternativeTextContextInformationCode,
                ExcelStringResources.AlternativeDescriptionContextInformationName, description, Color.Silver);
        }

        /// <summary>
        /// Common file name and id metadata come first, then the type key is set to the title
        /// value.
        /// </summary>
        private void SetAltTitleMetadata(IParagraphUnit paragraphUnit, Illustration illustration)
        { 
            SetAltTextMetadata(paragraphUnit, illustration);
            paragraphUnit.SetDefaultContextMetadata(AlternativeTextConstants.AltTextTypeMetaKey, AlternativeTextConstants.AltTextTitleTypeMetaValue);
        }

        private void SetAltDescriptionMetadata(IParagraphUnit paragraphUnit, Illustration illustration)
        {
            SetAltTextMetadata(paragraphUnit, illustration);
            paragraphUnit.SetDefaultContextMetadata(AlternativeTextConstants.AltTextTypeMetaKey, AlternativeTextConstants.AltTextDescriptionTypeMetaValue);

            // A null or empty description means the text came from the form-control context, so
            // SheetName is added for it.
            var isFormControl = string.IsNullOrEmpty(illustration.AlternativeTextDescription);

            if (isFormControl)
            {
                // Reads whichever sheet is current when this runs, so it must be called while the
                // illustration's sheet is still the parser's current sheet.
                paragraphUnit.SetDefaultContextMetadata(AlternativeTextConstants.AltTextDescriptionSheetMetaKey, _parserContext.CurrentSheet.Reference.RelativePath);
            }
        }

        /// <summary>
        /// Every alt-text unit records the file name and id of the illustration it came from.
        /// </summary>
        private void SetAltTextMetadata(IParagraphUnit paragraphUnit, Illustration illustration)
        {
            SetDrawingMetadata(paragraphUnit, illustration);
            paragraphUnit.SetDefaultContextMetadata(ExcelDrawingConstants.IllustrationIdMetaKey, illustration.Id);
        }

        private void SetDrawingMetadata(IParagraphUnit paragraphUnit, Illustration illustration)
        {
            paragraphUnit.SetDefaultContextMetadata(ExcelDrawingConstants.IllustrationFileNameMetaKey, illustration.FileName);
        }
    }
}
