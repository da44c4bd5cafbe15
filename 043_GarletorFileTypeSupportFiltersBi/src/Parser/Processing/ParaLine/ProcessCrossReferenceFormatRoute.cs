/*
 * Emits each cross-reference format definition as its own paragraph unit. The route pushes a
 * reference context named after the format and builds the paragraph unit from the shared context
 * and structure state. It records where the format starts and then pops the context again. The
 * variable format processor turns the format's definition into text and placeholders in the unit's
 * source, and the finished unit goes to the bilingual content handler.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ParaLine
{
	internal class ProcessCrossReferenceFormatRoute : FilterRoute<CrossReferenceFormat>
	{
		private readonly ContextInfoManager _contextInfoManager;
		private readonly IBilingualContentHandler _paragraphOutputHandler;
		private readonly FilterProcessingContext _processingContext;
		private readonly GarletorFrameworkService _garletorFrameworkService;
		private readonly VariableFormatProcessor _variableFormatProcessor;

		public ProcessCrossReferenceFormatRoute(GarletorFrameworkService garletorFrameworkService, FilterProcessingContext processingContext,
												ContextInfoManager contextInfoManager, IBilingualContentHandler paragraphOutputHandler,
		                                        VariableFormatProcessor variableFormatProcessor)
		{
			_garletorFrameworkService = garletorFrameworkService;
			_processingContext = processingContext;
			_contextInfoManager = contextInfoManager;
			_paragraphOutputHandler = paragraphOutputHandler;
			_variableFormatProcessor = variableFormatProcessor;
		}

		protected override bool CanHandle(CrossReferenceFormat message)
		{
			// Every cross-reference format is accepted; there is no filter on name or definition.
			return true;
		}

		protected override void Handle(CrossReferenceFormat message)
		{
			var paragraphUnit = CreateParagraphUnit(message);
			_variableFormatProcessor.CreatePlaceholderForVariableFormatsAndSpecialCharacters(message.Definition, paragraphUnit.Source);
			// The source is filled before the unit is sent on, so the handler receives the
			// complete definition content.
			_paragraphOutputHandler.ProcessParagraphUnit(paragraphUnit);
		}

		private IParagraphUnit CreateParagraphUnit(CrossReferenceFormat message)
		{
			// Push and pop bracket the unit's creation, so the reference context is current only
			// while the unit is built and is not left on the shared stack for later routes.
			PushContextInfo(message);
			var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(_processingContext.ContextInformations, _processingContext.CurrentStructureInfo);
			paragraphUnit.DefaultContext().SetMetaData(FilterConstants.StartsAtMetadataKey, message.Location.ToString());
			_contextInfoManager.PopContextAndStructureInfo();
			return paragraphUnit;
		}

		private void PushContextInfo(CrossReferenceFormat message)
		{
			_contextInfoManager.PushContextAndStructureInfo(FilterConstants.CustomContextInfos.Reference(message.Name.UnescapeFromMif()));
		}
	}
}
