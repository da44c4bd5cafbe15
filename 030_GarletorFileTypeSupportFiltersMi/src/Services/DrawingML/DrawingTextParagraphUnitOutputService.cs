/*
 * Builds one bilingual paragraph unit from a run of extracted drawing text and passes it to the
 * content handler. OutputDrawingTextParagraphUnit creates the unit, copies the stored context and
 * the current structure info into it, and moves the container's items into the source. It then
 * applies formatting, text direction and metadata before handing the unit on. Subclasses supply
 * the drawing-specific and paragraph-property metadata, while the shared contexts hold the state
 * read here, such as the paragraph start and end positions.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML
{
    /// <summary>
    /// Output service class for extracted drawing text paragraph unit.
    /// </summary>
    internal abstract class DrawingTextParagraphUnitOutputService
    {
        /// <summary>
        /// The factory is invoked on each output call, so each paragraph unit goes to whichever
        /// handler it returns at that moment.
        /// </summary>
        private readonly Func<IBilingualContentHandler> _contentHandler;
        private readonly ISourceLanguageProvider _sourceLanguageProvider;
        private readonly ContextInfoContext _contextInfoContext;
        protected readonly DrawingTextParagraphFormattingService paragraphFormattingService;
        protected readonly GarletorFrameworkService garletorFrameworkService;
        protected readonly DrawingTextContext drawingTextContext;

        protected abstract void SetSpecificDrawingTextMetadata(IParagraphUnit paragraphUnit);

        protected abstract void SetParagraphPropertiesMetadata(IParagraphUnit paragraphUnit);

        protected DrawingTextParagraphUnitOutputService(Func<IBilingualContentHandler> contentHandler,
            ISourceLanguageProvider sourceLanguageProvider,
            DrawingTextContext drawingTextContext,
            ContextInfoContext contextInfoContext,
            GarletorFrameworkService garletorFrameworkService,
            DrawingTextParagraphFormattingService paragraphFormattingService)
        {
            _contentHandler = contentHandler;
            _sourceLanguageProvider = sourceLanguageProvider;
            this.drawingTextContext = drawingTextContext;
            this.garletorFrameworkService = garletorFrameworkService;
            this.paragraphFormattingService = paragraphFormattingService;
            _contextInfoContext = contextInfoContext;
        }

        public void OutputDrawingTextParagraphUnit(IAbstractMarkupDataContainer container)
        {
            var paragraphUnit = garletorFrameworkService.CreateParagraphUnitWithoutContextInfo();
            SetParentContextInformation(paragraphUnit);
            SetStructureInfo(paragraphUnit);

            // The source is filled with the container's items before formatting, direction and
            // metadata are applied to the unit.
            container.MoveAllItemsTo(paragraphUnit.Source);

            SetParagraphFormatting(paragraphUnit);
            SetTextDirection(paragraphUnit);
            SetDrawingTextMetadata(paragraphUnit);
            _contentHandler().ProcessParagraphUnit(paragraphUnit);
        }

        private void SetStructureInfo(IParagraphUnit paragraphUnit)
        {
            // Without a current structure info, the unit keeps the contexts it already has.
            if (_contextInfoContext.CurrentStructureInfo != null)
            {
                var contexts = paragraphUnit.Properties.Contexts;
                contexts.StructureInfo = _contextInfoContext.CurrentStructureInfo;
            }
        }

        private void SetTextDirection(IParagraphUnit paragraphUnit)
        {
            // A bidi source language gives right-to-left; any other language gives Inherit.
            var textDirection = LanguageCulture.IsBidiLanguage(_sourceLanguageProvider.SourceLanguage)
                ? Direction.RightToLeft
                : Direction.Inherit;
            paragraphUnit.Source.TextDirection = textDirection;
        }

        private void SetDrawingTextMetadata(IParagraphUnit paragraphUnit)
        {
            // Subclass metadata is written first and paragraph-property metadata last, with the
            // StartsAt and EndsAt positions in between; each position is written only when the
            // context has a value for it.
            SetSpecificDrawingTextMetadata(paragraphUnit);

            var paragraphStartPosition = drawingTextContext.ParagraphStartPosition;
            if (paragraphStartPosition != null)
                paragraphUnit.SetDefaultContextMetadata("StartsAt", paragraphStartPosition.Value.ToString());

            var paragraphEndPosition = drawingTextContext.ParagraphEndPosition;
            if (paragraphEndPosition != null)
                paragraphUnit.SetDefaultContextMetadata("EndsAt", paragraphEndPosition.Value.ToString());

            SetParagraphPropertiesMetadata(paragraphUnit);
        }

        private void SetParentContextInformation(IParagraphUnit paragraphUnit)
        {
            _contextInfoContext.AddStoredContextInfoToParagraphUnit(paragraphUnit);
        }

        /// <summary>
        /// Virtual so subclasses can change how the default formatting is chosen; the base sets the
        /// formatting group from the paragraph formatting service on the default context.
        /// </summary>
        protected virtual void SetParagraphFormatting(IParagraphUnit paragraphUnit)
        {
            paragraphUnit.DefaultContext().DefaultFormatting = paragraphFormattingService.DetermineParagraphFormatting().FormattingGroup;
        }
    }
}
