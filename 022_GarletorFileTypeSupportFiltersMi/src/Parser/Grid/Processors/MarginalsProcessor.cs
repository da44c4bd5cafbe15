/*
 * Turns one raw header or footer string of the current sheet into paragraph units. The string is
 * converted by the text conversion service and split into three sections by MarginalParser. Each
 * section passes through MarginalElementsVisitor into intermediate content, then through
 * IntermediateContentVisitor into markup data that fills a unit's source. Both visitors are shared
 * across sections and calls, so each is initialized before every use. Each unit carries the
 * sheet's relative path besides its variant and section.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Worksheet;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals.IntermediateContent;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Processors
{
    /// <summary>
    /// Outputs a header or footer of the sheet being read (its first, odd or even variant): each
    /// of its left, center and right sections with text becomes a paragraph unit, marked with the
    /// variant and the section for the writer to put the translated sections together again.
    /// </summary>
    internal class MarginalsProcessor
    {
        private readonly ExcelParserContext _excelParserContext;
        private readonly MarginalParser _marginalParser;
        private readonly MarginalElementsVisitor _marginalElementsVisitor;
        private readonly IntermediateContentVisitor _intermediateContentVisitor;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly ContextInfoContext _contextInfoContext;
        private readonly Func<IBilingualContentHandler> _contentHandler;
        private readonly XlsxTextConversionService _xlsxTextConversionService;

        public MarginalsProcessor(ExcelParserContext excelParserContext, MarginalParser marginalParser,
            MarginalElementsVisitor marginalElementsVisitor, IntermediateContentVisitor intermediateContentVisitor,
            GarletorFrameworkService garletorFrameworkService, ContextInfoContext contextInfoContext, Func<IBilingualContentHandler> contentHandler,
            XlsxTextConversionService xlsxTextConversionService)
        {
            _excelParserContext = excelParserContext;
            _marginalParser = marginalParser;
            _marginalElementsVisitor = marginalElementsVisitor;
            _intermediateContentVisitor = intermediateContentVisitor;
            _garletorFrameworkService = garletorFrameworkService;
            _contextInfoContext = contextInfoContext;
            _contentHandler = contentHandler;
            _xlsxTextConversionService = xlsxTextConversionService;
        }

        /// <summary>
        /// The type is the name of the element the content comes from (oddHeader, firstFooter, …);
        /// the content is as the part holds it, with its character references.
        /// </summary>
        public void ProcessMarginal(string marginalType, string rawContent)
        {
            // With empty content or with header and footer processing turned off, nothing is
            // output, not even empty units.
            if (string.IsNullOrEmpty(rawContent) || !_excelParserContext.Settings.CommonSettings.ProcessHeadersAndFooters)
            {
                return;
            }

            // ConvertForward runs before parsing, so the parser works on converted text and not on
            // the part's raw form.
            var marginal = _marginalParser.Parse(_xlsxTextConversionService.ConvertForward(rawContent));
            // Sections go out left, center, right, so their units reach the handler in that order.
            // For example, an oddHeader with text only in its center gives one unit, typed
            // "oddHeader" and marked with the center value.
            OutputSection(marginalType, MarginalsConstants.MarginalSectionLeftMetaValue, marginal.LeftSection);
            OutputSection(marginalType, MarginalsConstants.MarginalSectionCenterMetaValue, marginal.CenterSection);
            OutputSection(marginalType, MarginalsConstants.MarginalSectionRightMetaValue, marginal.RightSection);
        }

        private void OutputSection(string marginalType, string section, MarginalContent content)
        {
            // A missing or empty section gives no unit.
            if (content == null || content.IsEmpty())
            {
                return;
            }

            // Both visitors are initialized before each section because the same instances serve
            // every section; the second visitor reads the first one's result.
            _marginalElementsVisitor.Initialize();
            content.AcceptVisitor(_marginalElementsVisitor);
            _intermediateContentVisitor.Initialize();
            _marginalElementsVisitor.GetIntermediateContent().AcceptVisitor(_intermediateContentVisitor);
            var markupData = _intermediateContentVisitor.GetMarkupData();
            // A section whose markup holds no IText element, only tags, has nothing to translate
            // and gives no unit.
            if (!markupData.Exists(data => data is IText))
            {
                return;
            }

            // The unit starts without context info and then gets the context and structure info
            // the context info context has stored.
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnitWithoutContextInfo();
            _contextInfoContext.AddStoredContextAndStructureInfoToParagraphUnit(paragraphUnit);
            // The markup data is added to the source in the order the visitor produced it.
            markupData.ForEach(paragraphUnit.Source.Add);
            paragraphUnit.SetDefaultContextMetadata(MarginalsConstants.MarginalParagraphUnitTypeMetaKey, marginalType);
            paragraphUnit.SetDefaultContextMetadata(MarginalsConstants.MarginalParagraphUnitSectionMetaKey, section);
            // Together with the variant and section, the sheet's relative path tells the writer
            // which sheet's header or footer the translated section belongs to.
            paragraphUnit.SetDefaultContextMetadata(WorksheetConstants.SheetRelativePathMetaKey, _excelParserContext.CurrentSheet.Reference.RelativePath);
            // The handler factory is called for each unit rather than once per processor.
            _contentHandler().ProcessParagraphUnit(paragraphUnit);
        }
    }
}
