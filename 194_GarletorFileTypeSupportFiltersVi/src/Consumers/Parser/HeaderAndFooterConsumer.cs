/*
 * Turns the six header and footer strings of a diagram's HeaderFooter into separate paragraph
 * units, but only when the parser settings ask for headers and footers. Consume computes one
 * formatting group per message and keeps it in a field. The six Process methods then share it, so
 * they must run only after that assignment. Each non-empty slot gets a fresh "x-tm-header-footer"
 * context with Location purpose and metadata naming its slot. The unit is then filled with the
 * slot's text and passed to the output service, in the order header left, center, right, then
 * footer left, center, right.
 */
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser
{
    internal class HeaderAndFooterConsumer : Consumer<DiagramElementMessage<HeaderFooter>>
    {
        private readonly VisioParserContext _parserContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly ParagraphUnitOutputService _paragraphUnitOutputService;
        private readonly HeaderAndFooterFormattingService _headerAndFooterFormattingService;
        /// <summary>
        /// Holds the formatting group of the message being consumed. It is overwritten on every
        /// Consume call that passes the settings check, and it is read by all six Process methods.
        /// </summary>
        private FormattingGroup _formattingGroup;

        public HeaderAndFooterConsumer(VisioParserContext parserContext, GarletorFrameworkService garletorFrameworkService, ParagraphUnitOutputService paragraphUnitOutputService, HeaderAndFooterFormattingService headerAndFooterFormattingService)
        {
            _parserContext = parserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _paragraphUnitOutputService = paragraphUnitOutputService;
            _headerAndFooterFormattingService = headerAndFooterFormattingService;
        }

        protected override void Consume(DiagramElementMessage<HeaderFooter> message)
        {
            // When extraction is off, the method returns before the formatting group is computed,
            // so no header or footer unit is produced at all.
            if (!_parserContext.Settings.ExtractHeadersAndFooters)
            {
                return;
            }

            var headerFooter = message.DiagramElement;
            // Must be computed before the Process calls below, because each of them copies this
            // field into its unit's default context.
            _formattingGroup = _headerAndFooterFormattingService.GetFormattingGroup(headerFooter);

            // The call order fixes the order of the emitted units. For example, with only
            // HeaderRight and FooterLeft set, the header-right unit is output before the
            // footer-left unit.
            ProcessHeaderLeft(headerFooter.HeaderLeft);
            ProcessHeaderCenter(headerFooter.HeaderCenter);
            ProcessHeaderRight(headerFooter.HeaderRight);
            ProcessFooterLeft(headerFooter.FooterLeft);
            ProcessFooterCenter(headerFooter.FooterCenter);
            ProcessFooterRight(headerFooter.FooterRight); 
        }

        private void ProcessHeaderLeft(string headerLeft)
        {
            // Null or empty slots produce no unit. A string of only spaces is not empty here, so
            // it still becomes a unit.
            if (string.IsNullOrEmpty(headerLeft))
            {
                return;
            }

            var paragraphUnit = CreateHeaderAndFooterParagraphUnit();
            // The metadata value is the only thing that tells the six slot kinds apart; the six
            // Process methods otherwise do identical work.
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.HeaderAndFooterTypeMetaKey, MetadataConstants.HeaderLeftTypeMetaValue);
            paragraphUnit.DefaultContext().DefaultFormatting = _formattingGroup;
            OutputHeaderAndFooterParagraphUnit(headerLeft, paragraphUnit);
        }

        private void ProcessHeaderCenter(string headerCenter)
        {
            if (string.IsNullOrEmpty(headerCenter))
            {
                return;
            }

            var paragraphUnit = CreateHeaderAndFooterParagraphUnit();
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.HeaderAndFooterTypeMetaKey, MetadataConstants.HeaderCenterTypeMetaValue);

            paragraphUnit.DefaultContext().DefaultFormatting = _formattingGroup;
            OutputHeaderAndFooterParagraphUnit(headerCenter, paragraphUnit);
        }

        private void ProcessHeaderRight(string headerRight)
        {
            if (string.IsNullOrEmpty(headerRight))
            {
                return;
            }

            var paragraphUnit = CreateHeaderAndFooterParagraphUnit();
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.HeaderAndFooterTypeMetaKey, MetadataConstants.HeaderRightTypeMetaValue);

            paragraphUnit.DefaultContext().DefaultFormatting = _formattingGroup;
            OutputHeaderAndFooterParagraphUnit(headerRight, paragraphUnit);
        }

        private void ProcessFooterLeft(string footerLeft)
        {
            if (string.IsNullOrEmpty(footerLeft))
            {
                return;
            }

            var paragraphUnit = CreateHeaderAndFooterParagraphUnit();
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.HeaderAndFooterTypeMetaKey, MetadataConstants.FooterLeftTypeMetaValue);

            paragraphUnit.DefaultContext().DefaultFormatting = _formattingGroup;
            OutputHeaderAndFooterParagraphUnit(footerLeft, paragraphUnit);
        }

        private void ProcessFooterCenter(string footerCenter)
        {
            if (string.IsNullOrEmpty(footerCenter))
            {
                return;
            }

            var paragraphUnit = CreateHeaderAndFooterParagraphUnit();
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.HeaderAndFooterTypeMetaKey, MetadataConstants.FooterCenterTypeMetaValue);

            paragraphUnit.DefaultContext().DefaultFormatting = _formattingGroup;
            OutputHeaderAndFooterParagraphUnit(footerCenter, paragraphUnit);
        }

        private void ProcessFooterRight(string footerRight)
        {
            if (string.IsNullOrEmpty(footerRight))
            {
                return;
            }

            var paragraphUnit = CreateHeaderAndFooterParagraphUnit();
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.HeaderAndFooterTypeMetaKey, MetadataConstants.FooterRightTypeMetaValue);

            paragraphUnit.DefaultContext().DefaultFormatting = _formattingGroup;
            OutputHeaderAndFooterParagraphUnit(footerRight, paragraphUnit);
        }

        /// <summary>
        /// Creates a new context info on every call, so no two header or footer units share a
        /// context object.
        /// </summary>
        private IParagraphUnit CreateHeaderAndFooterParagraphUnit()
        {
            var contextInfo = _garletorFrameworkService.CreateContextInfo("x-tm-header-footer");
            contextInfo.Purpose = ContextPurpose.Location;
            return _garletorFrameworkService.CreateParagraphUnit(contextInfo);
        }

        /// <summary>
        /// The slot text is added to the unit's source before the unit is processed, so the output
        /// service receives a unit that already holds its text.
        /// </summary>
        private void OutputHeaderAndFooterParagraphUnit(string headerOrFooter, IParagraphUnit paragraphUnit)
        {
            var text = _garletorFrameworkService.CreateText(headerOrFooter);
            paragraphUnit.Source.Add(text);
            _paragraphUnitOutputService.ProcessParagraphUnit(paragraphUnit);
        }
    }
}
