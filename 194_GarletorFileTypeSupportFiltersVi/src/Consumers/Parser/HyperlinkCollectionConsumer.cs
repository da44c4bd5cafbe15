/*
 * When hyperlink extraction is enabled, each hyperlink in the collection can yield up to three
 * paragraph units: its address (joined with any extra info), its sub-address and its description.
 * Each unit gets its context data from the custom context factory. Its metadata carries the
 * hyperlink's name and a property name that says which of the three parts it holds. The text is
 * then handed to the output service. A null collection, or extraction switched off, yields
 * nothing.
 */
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using static Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser
{
    internal class HyperlinkCollectionConsumer : Consumer<DiagramElementMessage<HyperlinkCollection>>
    {
        private readonly VisioParserContext _parserContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly ParagraphUnitOutputService _paragraphUnitOutputService;
        private readonly CustomContextDataFactory _customContextDataFactory;

        public HyperlinkCollectionConsumer(VisioParserContext parserContext, GarletorFrameworkService garletorFrameworkService, ParagraphUnitOutputService paragraphUnitOutputService, CustomContextDataFactory customContextDataFactory)
        {
            _parserContext = parserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _paragraphUnitOutputService = paragraphUnitOutputService;
            _customContextDataFactory = customContextDataFactory;
        }

        protected override void Consume(DiagramElementMessage<HyperlinkCollection> message)
        {
            if (!_parserContext.Settings.ExtractHyperlinks)
            {
                return;
            }
           
            var hyperlinkCollection = message.DiagramElement;
            if (hyperlinkCollection == null)
            {
                return;
            }
                   
            // Every hyperlink is checked on its own, and the three checks are independent, so a
            // single hyperlink can emit zero, one, two or three units in the fixed order address,
            // sub-address, description.
            foreach (Hyperlink hyperlink in hyperlinkCollection)
            {
                // Because && binds tighter than ||, the address unit is emitted when either the
                // address or the extra info has a non-empty value, even if the other one is null.
                if (hyperlink.Address != null && !string.IsNullOrEmpty(hyperlink.Address.Value) ||
                    hyperlink.ExtraInfo != null && !string.IsNullOrEmpty(hyperlink.ExtraInfo.Value))
                {
                    OutputHyperlinkAddressParagraphUnit(hyperlink);
                }
                if (hyperlink.SubAddress != null && !string.IsNullOrEmpty(hyperlink.SubAddress.Value))
                {
                    OutputHyperlinkSubAddressParagraphUnit(hyperlink);
                }
                if (hyperlink.Description != null && !string.IsNullOrEmpty(hyperlink.Description.Value))
                {
                    OutputHyperlinkDescriptionParagraphUnit(hyperlink);
                }
            }
        }

        private void OutputHyperlinkAddressParagraphUnit(Hyperlink hyperlink)
        {
            ContextData contextData = _customContextDataFactory.CreateHyperlinkAddressContextData();
            IParagraphUnit paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(contextData);
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.HyperlinkNameMetadataKey, hyperlink.Name);
            // The same hyperlink name goes on all three units, so this property name is what
            // distinguishes the address unit from the sub-address and description units.
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.HyperlinkPropertyNameMetadataKey, "HyperlinkAddress");
            _paragraphUnitOutputService.OutputParagraphUnit(paragraphUnit, GetFullAddress(hyperlink));
        }

        /// <summary>
        /// Builds the address text by joining address and extra info with a question mark when
        /// extra info is present. For example, address "page.htm" with extra info "id=5" gives
        /// "page.htm?id=5", and a null address with the same extra info gives "?id=5".
        /// </summary>
        private string GetFullAddress(Hyperlink hyperlink)
        {
            if (hyperlink.ExtraInfo != null && !string.IsNullOrEmpty(hyperlink.ExtraInfo.Value))
            {
                return $"{hyperlink.Address?.Value}?{hyperlink.ExtraInfo.Value}";
            }

            // Reached only when extra info is null or empty. By the check in Consume, the address
            // then has a non-empty value.
            return hyperlink.Address.Value;
        }

        private void OutputHyperlinkSubAddressParagraphUnit(Hyperlink hyperlink)
        {
            ContextData contextData = _customContextDataFactory.CreateHyperlinkSubAddressContextData();
            IParagraphUnit paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(contextData);
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.HyperlinkNameMetadataKey, hyperlink.Name);
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.HyperlinkPropertyNameMetadataKey, "HyperlinkSubAddress");
            // Only called after Consume has confirmed that SubAddress is non-null with a non-empty
            // value.
            _paragraphUnitOutputService.OutputParagraphUnit(paragraphUnit, hyperlink.SubAddress.Value);
        }

        private void OutputHyperlinkDescriptionParagraphUnit(Hyperlink hyperlink)
        {
            ContextData contextData = _customContextDataFactory.CreateHyperlinkDescriptionContextData();
            IParagraphUnit paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(contextData);
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.HyperlinkNameMetadataKey, hyperlink.Name);
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.HyperlinkPropertyNameMetadataKey, "HyperlinkDescription");
            _paragraphUnitOutputService.OutputParagraphUnit(paragraphUnit, hyperlink.Description.Value);
        }
    }
}
