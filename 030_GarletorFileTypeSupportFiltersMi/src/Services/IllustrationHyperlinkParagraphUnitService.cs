/*
 * Each Create method builds a fresh paragraph unit with a "garletor:hyperlink" context. It then
 * copies in the context info stored in ContextInfoContext and adds one text item to the source. No
 * state is kept between calls. A caller creates a unit and then passes it to OutputParagraphUnit.
 * The content handler is resolved through the delegate only at output time. The kinds of text are
 * converted differently: a non-web link target goes through URI conversion, and the e-mail subject
 * gets forward text conversion followed by URI conversion. The address and the tooltip are added
 * as given.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services
{
    /// <summary>
    /// Builds paragraph units for the translatable parts of a picture hyperlink: target address,
    /// e-mail address, e-mail subject and tooltip. Each unit carries an "garletor:hyperlink" context
    /// plus the stored parent context.
    /// </summary>
    internal class IllustrationHyperlinkParagraphUnitService
    {
        private readonly ContextInfoContext _contextInfoContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly Func<IBilingualContentHandler> _bilingualContentHandler;
        private readonly ITextConversionService _textConversionService;

        public IllustrationHyperlinkParagraphUnitService(ContextInfoContext contextInfoContext,
            GarletorFrameworkService garletorFrameworkService, Func<IBilingualContentHandler> bilingualContentHandler, ITextConversionService textConversionService)
        {
            _contextInfoContext = contextInfoContext;
            _garletorFrameworkService = garletorFrameworkService;
            _bilingualContentHandler = bilingualContentHandler;
            _textConversionService = textConversionService;
        }

        public IParagraphUnit CreateParagraphUnitForUri(IllustrationHyperlink illustrationHyperlink)
        {
            // The context is built and the stored parent context attached before any text is
            // added. The other three Create methods use the same order.
            var hyperlinkContextInfo = BuildHyperlinkContextInfo();
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(hyperlinkContextInfo);
            SetParentContextInformation(paragraphUnit);

            AddUriText(illustrationHyperlink, paragraphUnit);

            return paragraphUnit;
        }

        public IParagraphUnit CreateParagraphUnitForEmailAddress(string emailAddress)
        {
            var hyperlinkContextInfo = BuildHyperlinkContextInfo();
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(hyperlinkContextInfo);
            SetParentContextInformation(paragraphUnit);

            AddEmailAddressText(emailAddress, paragraphUnit);

            return paragraphUnit;
        }

        public IParagraphUnit CreateParagraphUnitForEmailSubject(string subject)
        {
            var hyperlinkContextInfo = BuildHyperlinkContextInfo();
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(hyperlinkContextInfo);
            SetParentContextInformation(paragraphUnit);

            AddEmailSubjectText(subject, paragraphUnit);

            return paragraphUnit;
        }

        public IParagraphUnit CreateParagraphUnitForTooltip(IllustrationHyperlink illustrationHyperlink)
        {
            var hyperlinkContextInfo = BuildHyperlinkContextInfo();
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(hyperlinkContextInfo);
            SetParentContextInformation(paragraphUnit);

            AddTooltipText(illustrationHyperlink, paragraphUnit);

            return paragraphUnit;
        }

        public void OutputParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // The handler is fetched from the delegate on each call, so the one current at output
            // time receives the unit.
            _bilingualContentHandler().ProcessParagraphUnit(paragraphUnit);
        }

        private void AddUriText(IllustrationHyperlink hyperlink, IParagraphUnit paragraphUnit)
        {
            var text = hyperlink.Relationship.TargetWithUrlEscapes;

            // web addresses are kept as they are; only other targets go through the uri conversion
            if (!(text.StartsWith("http://", StringComparison.OrdinalIgnoreCase)
                  || text.StartsWith("https://", StringComparison.OrdinalIgnoreCase)))
            {
                text = _textConversionService.ForwardUriConversion(text);
            }

            var textData = _garletorFrameworkService.CreateText(text);
            paragraphUnit.Source.Add(textData);
        }

        private void AddEmailAddressText(string emailAddress, IParagraphUnit paragraphUnit)
        {
            var textData = _garletorFrameworkService.CreateText(emailAddress);
            paragraphUnit.Source.Add(textData);
        }

        private void AddEmailSubjectText(string subject, IParagraphUnit paragraphUnit)
        {
            // Order matters: the general forward conversion runs first, and the URI conversion is
            // then applied to its output.
            var text = _textConversionService.ConvertForward(subject);
            text = _textConversionService.ForwardUriConversion(text);

            var textData = _garletorFrameworkService.CreateText(text);
            paragraphUnit.Source.Add(textData);
        }

        private void AddTooltipText(IllustrationHyperlink hyperlink, IParagraphUnit paragraphUnit)
        {
            // The tooltip text is added with no conversion.
            var textData = _garletorFrameworkService.CreateText(hyperlink.Tooltip);
            paragraphUnit.Source.Add(textData);
        }

        private IContextInfo BuildHyperlinkContextInfo()
        {
            // Every unit from this class shares this one context type, whatever part of the
            // hyperlink it holds.
            return _garletorFrameworkService.CreateContextInfo("garletor:hyperlink");
        }

        private void SetParentContextInformation(IParagraphUnit paragraphUnit)
        {
            // This adds the parent context held in ContextInfoContext, so each unit keeps both the
            // hyperlink context and its surrounding context.
            _contextInfoContext.AddStoredContextInfoToParagraphUnit(paragraphUnit);
        }
    }
}
