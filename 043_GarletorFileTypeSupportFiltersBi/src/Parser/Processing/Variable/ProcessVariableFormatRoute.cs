/*
 * Emits each variable format definition as its own paragraph unit. A variable context named after
 * the format is pushed only while the unit is created from the shared context and structure state,
 * then popped. The variable format processor fills the unit's source from the definition with text
 * and placeholders. The start location is stored on the default context, and the unit goes to the
 * bilingual content handler.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Variable;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Variable
{
	internal class ProcessVariableFormatRoute : FilterRoute<VariableFormat>
	{
		private readonly IBilingualContentHandler _paragraphOutputHandler;
		private readonly FilterProcessingContext _processingContext;
		private readonly GarletorFrameworkService _garletorFrameworkService;
		private readonly VariableFormatProcessor _variableFormatProcessor;
		private readonly ContextInfoManager _contextInfoManager;

		public ProcessVariableFormatRoute(GarletorFrameworkService garletorFrameworkService, IBilingualContentHandler paragraphOutputHandler, 
			FilterProcessingContext parserContext, VariableFormatProcessor variableFormatProcessor,
			ContextInfoManager contextInfoManager)
		{
			_garletorFrameworkService = garletorFrameworkService;
			_paragraphOutputHandler = paragraphOutputHandler;
			_processingContext = parserContext;
			_variableFormatProcessor = variableFormatProcessor;
			_contextInfoManager = contextInfoManager;
		}

		protected override bool CanHandle(VariableFormat message)
		{
			// A format with a null or empty definition is not handled, so it produces no paragraph
			// unit.
			return !string.IsNullOrEmpty(message.Definition);
		}

		protected override void Handle(VariableFormat message)
		{
			// A null Name passes null on to CreateVariableContext rather than failing at this
			// line.
			_contextInfoManager.PushContextAndStructureInfo(FilterConstants.CustomContextInfos.CreateVariableContext(message.Name?.UnescapeFromMif()));
			var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(_processingContext.ContextInformations, _processingContext.CurrentStructureInfo);
			_contextInfoManager.PopContextAndStructureInfo();

			_variableFormatProcessor.CreatePlaceholderForVariableFormatsAndSpecialCharacters(message.Definition, paragraphUnit.Source);

			// Location metadata is set after the source is filled but before output, so the
			// handler receives it with the unit.
			SetLocationMetadata(paragraphUnit, message);
			_paragraphOutputHandler.ProcessParagraphUnit(paragraphUnit);
		}
		private void SetLocationMetadata(IParagraphUnit paragraphUnit, VariableFormat variableFormat)
		{
			paragraphUnit.DefaultContext().SetMetaData(FilterConstants.StartsAtMetadataKey, variableFormat.StartLocation.ToString());
		}
	}
}
