/*
 * Turns alternative-text entries of a Visio user collection into their own paragraph units when
 * the parser settings enable alternative-text extraction. Each User whose NameU is visAltText or
 * visAltDescription yields one paragraph unit, which gets context data chosen by whether a shape
 * is current and metadata naming the entry kind, and which is output at once with the user's value
 * as its content. Other users are skipped.
 */
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Constants;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Extensions;
using Garletor.FileTypeSupport.Filters.Visio.Messaging;
using Garletor.FileTypeSupport.Filters.Visio.Messaging.MessageBus;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using static Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes;

namespace Garletor.FileTypeSupport.Filters.Visio.Consumers.Parser
{
    internal class UserCollectionConsumer : Consumer<DiagramElementMessage<UserCollection>>
    {
        private readonly VisioParserContext _parserContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly ParagraphUnitOutputService _paragraphUnitOutputService;
        private readonly CustomContextDataFactory _customContextDataFactory;

        public UserCollectionConsumer(
            VisioParserContext parserContext, 
            GarletorFrameworkService garletorFrameworkService,
            ParagraphUnitOutputService paragraphUnitOutputService,
            CustomContextDataFactory customContextDataFactory
        )
        {
            _parserContext = parserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _paragraphUnitOutputService = paragraphUnitOutputService;
            _customContextDataFactory = customContextDataFactory;
        }

        protected override void Consume(DiagramElementMessage<UserCollection> message)
        {
            // The setting is checked once per collection, and when it is off no user is inspected.
            if (!_parserContext.Settings.ExtractAlternativeText)
            {
                return;
            }

            var userCollection = message.DiagramElement;

            foreach (User user in userCollection)
            {
                // The two checks are separate ifs, so a collection with both entries yields two
                // paragraph units, and a repeated name yields one unit per occurrence.
                if (user.NameU == "visAltText")
                {
                    OutputAltTitleParagraphUnit(user);
                }

                if (user.NameU == "visAltDescription")
                {
                    OutputAltDescriptionParagraphUnit(user);
                }
            }
        }

        private void OutputAltTitleParagraphUnit(User user)
        {
            // A null current shape selects the page context data, and otherwise the shape context
            // data is used.
            var context = _parserContext.CurrentShape == null
                ? _customContextDataFactory.CreatePageAlternativeTitleContextData()
                : _customContextDataFactory.CreateShapeAlternativeTitleContextData();

            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(context);
            // The metadata value repeats the NameU that matched, so the unit records which entry
            // it came from.
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.AltTextTypeMetaKey, "visAltText");

            // The user's Value.Val is passed alongside the unit to supply its content.
            _paragraphUnitOutputService.OutputParagraphUnit(paragraphUnit, user.Value.Val);
        }

        private void OutputAltDescriptionParagraphUnit(User user)
        {
            // Mirrors the title branch, choosing page or shape description context by the same
            // null check.
            var context = _parserContext.CurrentShape == null
                ? _customContextDataFactory.CreatePageAlternativeDescriptionContextData()
                : _customContextDataFactory.CreateShapeAlternativeDescriptionContextData();

            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(context);
            paragraphUnit.SetDefaultContextMetadata(MetadataConstants.AltTextTypeMetaKey, "visAltDescription");

            _paragraphUnitOutputService.OutputParagraphUnit(paragraphUnit, user.Value.Val);
        }      
    }
}
