/*
 * Emits an element prefix or suffix as its own paragraph unit. Blank values produce nothing. The
 * matching context is pushed before the paragraph unit is created, so the unit picks up the
 * current context list and structure info. The variable-format processor then fills the unit's
 * source with a placeholder for the value. The unit's default context records where the affix
 * starts, then the unit goes to the bilingual content handler and the context is popped.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ElementDefinitions
{
	internal class ProcessElementAffixRoute : FilterRoute<ElementAffix>
	{
		private readonly GarletorFrameworkService _garletorFrameworkService;
		private readonly IBilingualContentHandler _bilingualContentHandler;
		private readonly ContextInfoManager _contextInfoManager;
		private readonly FilterProcessingContext _filterProcessingContext;
		private readonly VariableFormatProcessor _variableFormatProcessor;

		public ProcessElementAffixRoute(GarletorFrameworkService garletorFrameworkService, IBilingualContentHandler bilingualContentHandler, ContextInfoManager contextInfoManager,
			FilterProcessingContext filterProcessingContext, VariableFormatProcessor variableFormatProcessor)
		{
			_garletorFrameworkService = garletorFrameworkService;
			_bilingualContentHandler = bilingualContentHandler;
			_contextInfoManager = contextInfoManager;
			_filterProcessingContext = filterProcessingContext;
			_variableFormatProcessor = variableFormatProcessor;
		}


		protected override bool CanHandle(ElementAffix message)
		{
			return true;
		}

		protected override void Handle(ElementAffix message)
		{
			// Null, empty or whitespace-only values return before any context push, so no pop is
			// needed on this path.
			if (string.IsNullOrWhiteSpace(message.Value))
			{
				return;
			}

			// Only Prefix maps to the prefix context; every other affix type is labelled as a
			// suffix.
			var contextInformation = message.Type ==
				ElementAffixType.Prefix ? FilterConstants.CustomContextInfos.ElementPrefix :
				FilterConstants.CustomContextInfos.ElementSuffix;

			_contextInfoManager.PushContextAndStructureInfo(contextInformation);

			var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(
				_filterProcessingContext.ContextInformations,
				_filterProcessingContext.CurrentStructureInfo);

			_variableFormatProcessor.CreatePlaceholderForElementAffix(message.Value, paragraphUnit.Source);

			// The location is stored as the StartsAt metadata on the unit's default context, which
			// ties the unit back to its place in the MIF source.
			paragraphUnit.DefaultContext().SetMetaData(FilterConstants.StartsAtMetadataKey, message.Location.ToString());
			_bilingualContentHandler.ProcessParagraphUnit(paragraphUnit);

			_contextInfoManager.PopContextAndStructureInfo();
		}
	}
}
