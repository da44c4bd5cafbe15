/*
 * Turns every non-blank value of an element attribute into its own paragraph unit and passes it to
 * the bilingual content handler. Handle pushes an element-attribute custom context before the
 * values are processed and pops it afterwards, so each unit built in ProcessValue is created while
 * that context is pushed. Each unit holds the unescaped value as text and the value's location as
 * start metadata.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Elements
{
    internal class ProcessAttributeRoute : FilterRoute<Attribute>
    {
        private readonly IBilingualContentHandler _bilingualContentHandler;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly ContextInfoManager _contextInfoManager;
        private readonly FilterProcessingContext _filterProcessingContext;

        public ProcessAttributeRoute(
            IBilingualContentHandler bilingualContentHandler,
            GarletorFrameworkService garletorFrameworkService,
            ContextInfoManager contextInfoManager,
            FilterProcessingContext filterProcessingContext)
        {
            _bilingualContentHandler = bilingualContentHandler;
            _garletorFrameworkService = garletorFrameworkService;
            _contextInfoManager = contextInfoManager;
            _filterProcessingContext = filterProcessingContext;
        }

        /// <summary>
        /// Accepts every Attribute message it receives; no filtering happens at this level.
        /// </summary>
        protected override bool CanHandle(Attribute message)
        {
            return true;
        }

        protected override void Handle(Attribute message)
        {
            _contextInfoManager.PushContextAndStructureInfo(
                _garletorFrameworkService.CreateCustomContextInfo(FilterConstants.CustomContextInfos.ElementAttribute));

            // Each value yields at most one paragraph unit; an attribute with no values produces
            // only the push and the pop.
            foreach (var value in message.AttrValues)
            {
                ProcessValue(value);
            }

            _contextInfoManager.PopContextAndStructureInfo();
        }

        private void ProcessValue(AttributeValue value)
        {
            // Null, empty and whitespace-only values are skipped, so a value of three spaces
            // creates no unit.
            if (string.IsNullOrWhiteSpace(value.Content))
            {
                return;
            }

            // Built from the current context informations and structure info, so the unit reflects
            // the context pushed in Handle.
            var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(
                _filterProcessingContext.ContextInformations, _filterProcessingContext.CurrentStructureInfo);

            paragraphUnit.Source.Add(
                _garletorFrameworkService.CreateText(value.Content.UnescapeFromMif()));

            paragraphUnit.DefaultContext().SetMetaData(FilterConstants.StartsAtMetadataKey, value.Location.ToString());
            _bilingualContentHandler.ProcessParagraphUnit(paragraphUnit);
        }
    }
}
