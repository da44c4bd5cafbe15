/*
 * Turns one hyperlink into "garletor:hyperlink" paragraph units, one per call, covering the link
 * target, an email address, an email subject or a tooltip, and passes each unit to the bilingual
 * content handler. Every public method follows the same order: create the context info and unit,
 * attach the cell context plus the contexts stored in ContextInfoContext, add the source text,
 * write the reference and sheet-path metadata, tag the unit type, then process it. The only state
 * shared between calls is what ContextInfoContext holds.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Hyperlinks;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Hyperlinks
{
    /// <summary>
    /// This service handles custom garletor:hyperlinks used to extract hyperlinks for displaying in Studio.
    /// It outputs a garletor:cell paragraph unit which contains custom metadata relevant to the hyperlinks. (This is
    /// mainly used to flag updated content.)
    /// </summary>
    internal class HyperlinkParagraphUnitOutputService
    {
        /// <summary>
        /// Source of the stored context infos copied onto every unit, so each hyperlink unit
        /// carries the same contexts as its cell.
        /// </summary>
        private readonly ContextInfoContext _contextInfoContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        /// <summary>
        /// Called each time a unit is output, so the handler is fetched when the unit is sent
        /// rather than when this service is built.
        /// </summary>
        private readonly Func<IBilingualContentHandler> _bilingualContentHandler;
        private readonly XlsxTextConversionService _xlsxTextConversionService;

        public HyperlinkParagraphUnitOutputService(
            ContextInfoContext contextInfoContext,
            GarletorFrameworkService garletorFrameworkService,
            Func<IBilingualContentHandler> bilingualContentHandler,
            XlsxTextConversionService xlsxTextConversionService)
        {
            _contextInfoContext = contextInfoContext;
            _garletorFrameworkService = garletorFrameworkService;
            _bilingualContentHandler = bilingualContentHandler;
            _xlsxTextConversionService = xlsxTextConversionService;
        }

        /// <summary>
        /// Reads hyperlink.Relationship, so it expects a hyperlink whose relationship was set;
        /// HyperlinkRoute sets it only when the element has a non-empty id.
        /// </summary>
        public void OutputParagraphUnitForUri(Hyperlink hyperlink)
        {
            var contextInfo = BuildHyperlinkContextInfo();
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(contextInfo);
            SetParentContextInformation(paragraphUnit);
            AddUriText(hyperlink, paragraphUnit);
            SetCommonHyperlinkMetadata(hyperlink, paragraphUnit);
            // All four kinds share the same context type, so this value is what tells a Uri unit
            // apart from the email-address, email-subject and tooltip units.
            paragraphUnit.SetDefaultContextMetadata("HyperlinkParagraphUnitType", "Uri");
            // Processing comes last so the handler receives the unit with its text, contexts and
            // all metadata already in place.
            _bilingualContentHandler().ProcessParagraphUnit(paragraphUnit);
        }

        /// <summary>
        /// The address is passed in separately instead of being read from the hyperlink, and it is
        /// added as given, with no conversion.
        /// </summary>
        public void OutputParagraphUnitForEmailAddress(Hyperlink hyperlink, string emailAddress)
        {
            var contextInfo = BuildHyperlinkContextInfo();
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(contextInfo);
            SetParentContextInformation(paragraphUnit);
            AddEmailAddressText(emailAddress, paragraphUnit);
            SetCommonHyperlinkMetadata(hyperlink, paragraphUnit);
            paragraphUnit.SetDefaultContextMetadata("HyperlinkParagraphUnitType", "EmailAddress");
            _bilingualContentHandler().ProcessParagraphUnit(paragraphUnit);
        }

        public void OutputParagraphUnitForEmailSubject(Hyperlink hyperlink, string subject)
        {
            var contextInfo = BuildHyperlinkContextInfo();
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(contextInfo);
            SetParentContextInformation(paragraphUnit);
            AddEmailSubjectText(subject, paragraphUnit);
            SetCommonHyperlinkMetadata(hyperlink, paragraphUnit);
            paragraphUnit.SetDefaultContextMetadata("HyperlinkParagraphUnitType", "EmailSubject");
            _bilingualContentHandler().ProcessParagraphUnit(paragraphUnit);
        }

        public void OutputParagraphUnitForTooltip(Hyperlink hyperlink)
        {
            var contextInfo = BuildHyperlinkContextInfo();
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(contextInfo);
            SetParentContextInformation(paragraphUnit);
            AddTooltipText(hyperlink, paragraphUnit);
            SetCommonHyperlinkMetadata(hyperlink, paragraphUnit);
            paragraphUnit.SetDefaultContextMetadata("HyperlinkParagraphUnitType", "Tooltip");
            _bilingualContentHandler().ProcessParagraphUnit(paragraphUnit);
        }

        private void AddUriText(Hyperlink hyperlink, IParagraphUnit paragraphUnit)
        {
            // Excel uri strings may be left without an explicit scheme
            string uriAttributeValue = hyperlink.Relationship.TargetWithUrlEscapes;
            if (!uriAttributeValue.StartsWith("http://", StringComparison.OrdinalIgnoreCase)
                && !uriAttributeValue.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                uriAttributeValue = _xlsxTextConversionService.ForwardUriConversion(uriAttributeValue);
            }
            var text = _garletorFrameworkService.CreateText(uriAttributeValue);
            paragraphUnit.Source.Add(text);
        }

        private void AddEmailAddressText(string emailAddress, IParagraphUnit paragraphUnit)
        {
            var text = _garletorFrameworkService.CreateText(emailAddress);
            paragraphUnit.Source.Add(text);
        }

        private void AddEmailSubjectText(string subject, IParagraphUnit paragraphUnit)
        {
            // Currently the parser doesn't normalize hex strings everywhere, meaning they
            // can return incorrectly here, resulting in bad IDs in the target.
            string subjectWithConvertedEscapes = _xlsxTextConversionService.ConvertForward(subject);
            string subjectWithConvertedHex = _xlsxTextConversionService.ForwardUriConversion(subjectWithConvertedEscapes);
            var text = _garletorFrameworkService.CreateText(subjectWithConvertedHex);
            paragraphUnit.Source.Add(text);
        }

        private void AddTooltipText(Hyperlink hyperlink, IParagraphUnit paragraphUnit)
        {
            // HyperlinkRoute sets Tooltip only when the tooltip attribute is non-empty. Otherwise
            // the text is built from whatever value Tooltip holds by default.
            var text = _garletorFrameworkService.CreateText(hyperlink.Tooltip);
            paragraphUnit.Source.Add(text);
        }

        private IContextInfo BuildHyperlinkContextInfo()
        {
            // Gives every hyperlink unit the same context type; which kind of unit it is comes
            // only from the HyperlinkParagraphUnitType metadata.
            return _garletorFrameworkService.CreateContextInfo("garletor:hyperlink");
        }

        private void SetParentContextInformation(IParagraphUnit paragraphUnit)
        {
            // We have to be careful that the hyperlink sits nicely alongside the
            // associated cell's text, so we match the same IDs as the parent
            var parentContextInfo = _garletorFrameworkService.CreateContextInfo("garletor:cell");
            // The cell context is added before the stored contexts are appended, so it comes first
            // in the unit's context list.
            paragraphUnit.Properties.Contexts.Contexts.Add(parentContextInfo);
            _contextInfoContext.AddStoredContextInfoToParagraphUnit(paragraphUnit);
        }

        private static void SetCommonHyperlinkMetadata(Hyperlink hyperlink, IParagraphUnit paragraphUnit)
        {
            // Written to every unit so each one can be tied back to its cell reference and the
            // worksheet part it was read from, whatever its type.
            paragraphUnit.SetDefaultContextMetadata(HyperlinksConstants.HyperlinkReferenceMetaKey, hyperlink.Reference.ToString());
            paragraphUnit.SetDefaultContextMetadata(HyperlinksConstants.HyperlinkSheetRelativePathMetaKey, hyperlink.SheetRelativePath);
        }
    }
}
