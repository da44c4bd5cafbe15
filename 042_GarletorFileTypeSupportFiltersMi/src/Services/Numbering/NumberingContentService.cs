using System;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Utils;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Numbering;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using static Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Numbering
{
    /// <summary>
    /// Service for processing the list levels inside a list and obtaining the correct translatable content,
    /// if the list level is one to be processed. This concerns only the number that is placed on the document, not inside each paragraph.
    /// </summary>
    /// <remarks>Only the first item having a given list number and list level is processed;
    /// a paragraph unit is created for the level text, with the formatting specified in the .xml document.</remarks>
    internal class NumberingContentService
    {
        #region Fields

        private readonly NumberingParserContext _numberingContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly LevelTextProcessor _levelTextProcessor;
        private readonly ContextInformationService _contextInformationService;
        private readonly ContextInformationBuilderService _contextInfoBuilderService;
        private readonly DocxParserContext _docxParserContext; 
        /// <summary>
        /// Set by CreateParagraphUnitForLevel and read afterwards by IsNumberingHidden, so it
        /// always describes the level handled most recently.
        /// </summary>
        private NumberingLevel _levelInfo;

        /// <summary>
        /// Two or more consecutive Unicode letters; one letter or punctuation alone is not taken as
        /// translatable text.
        /// </summary>
        private const string AnyLetterPattern = @"\p{L}{2,}";

        #endregion

        #region Public Constructors

        public NumberingContentService(NumberingParserContext numberingContext, GarletorFrameworkService garletorFrameworkService, LevelTextProcessor levelTextProcessor,
            ContextInformationService contextInformationService, ContextInformationBuilderService contextInfoBuilderService, DocxParserContext docxParserContext)
        {
            _numberingContext = numberingContext;
            _garletorFrameworkService = garletorFrameworkService;
            _levelTextProcessor = levelTextProcessor;
            _contextInformationService = contextInformationService;
            _contextInfoBuilderService = contextInfoBuilderService;
            _docxParserContext = docxParserContext;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns empty details, with a null paragraph unit, when this list number and level were
        /// already handled or when there is nothing to translate.
        /// </summary>
        public virtual NumberingParagraphUnitDetails CreateParagraphUnit()
        {
            //Each numbering is present once for every list item, performing all the processing for the first item only, for better performance.
            if (_numberingContext.CurrentNumberAndLevelWasHandled())
            {
                return new NumberingParagraphUnitDetails();
            }

            // Marked before the unit is built, so the pair counts as handled even when no unit
            // comes out of it.
            _numberingContext.StoreCurrentNumberAndLevelAsHandled();
            return CreateDetailsForLevel();
        }

        private NumberingParagraphUnitDetails CreateDetailsForLevel()
        {
            // ParagraphUnit has to be assigned before IsHidden, because creating the unit is what
            // fills _levelInfo.
            return new NumberingParagraphUnitDetails
            {
                ParagraphUnit = CreateParagraphUnitForLevel(),
                IsHidden = IsNumberingHidden()
            };
        }

        private bool IsNumberingHidden()
        {
            // A hidden level is still reported as hidden when the settings ask for hidden text to
            // be extracted.
            return _levelInfo != null && _levelInfo.IsHidden && !_docxParserContext.CommonSettings.ExtractHiddenTextForTranslation;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Finds the level info and creates a new paragraph unit for the list level that is being processed.
        /// </summary>
        /// <returns>A new paragraph unit, representing a list number, configured appropriately.</returns>
        private IParagraphUnit CreateParagraphUnitForLevel()
        {
            _levelInfo = _numberingContext.FindLevelInfo();

            // Picture bullets and bullets such as "•" or "-" give no unit; a bullet whose text
            // contains a word, e.g. "Step", is still extracted.
            if (_levelInfo == null ||
                _levelInfo.IsPicture ||
                (_levelInfo.IsBullet && !IsTranslatable(_levelInfo.Text)))
            {
                return null;
            }

            return CreateParagraphUnit(_levelInfo);
        }

        private bool IsTranslatable(string text)
        {
            var regex = new Regex(AnyLetterPattern);
            // Trimmed first, so surrounding whitespace does not affect the match.
            return regex.IsMatch(text.Trim());
        }

        private IParagraphUnit CreateParagraphUnit(NumberingLevel levelInfo)
        {
            ContextData contextData = _contextInformationService.CreateNumberingContextData();
            var contextInformation = _contextInfoBuilderService.CreateCustomContextInformation(contextData);
            var paragraphUnit = _garletorFrameworkService.CreateCustomParagraphUnit(contextInformation);
            _levelTextProcessor.PrepareForOutput(levelInfo, paragraphUnit.Source);
            SetLocationMetadata(paragraphUnit, levelInfo);
            return paragraphUnit;
        }

        private static void SetLocationMetadata(IParagraphUnit paragraphUnit, NumberingLevel levelInfo)
        {
            // StartsAt and EndsAt both take the lvlText tag position, because the unit covers that
            // single element.
            paragraphUnit.SetDefaultContextMetadata("StartsAt", levelInfo.LvlTextTagPosition.ToString());
            paragraphUnit.SetDefaultContextMetadata("EndsAt", levelInfo.LvlTextTagPosition.ToString());
            paragraphUnit.SetDefaultContextMetadata("numbering", "numbering.xml");
        }


        #endregion
    }
}
