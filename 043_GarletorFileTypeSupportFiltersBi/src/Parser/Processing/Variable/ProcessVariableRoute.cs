/*
 * Replaces a variable used in paragraph text with a placeholder added to the current markup
 * container. The placeholder markup names the variable by its unescaped name, and its display text
 * is the unescaped definition. The variable's location is kept under the variable-location
 * metadata key.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Variable;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Variable
{
	internal class ProcessVariableRoute : FilterRoute<Parser.MifObjectModel.Variable.Variable>
	{
		private readonly FilterProcessingContext _processingContext;
		private readonly GarletorFrameworkService _garletorFrameworkService;

		public ProcessVariableRoute(FilterProcessingContext mifParserContext, GarletorFrameworkService garletorFrameworkService)
		{
			_processingContext = mifParserContext;
			_garletorFrameworkService = garletorFrameworkService;
		}

		protected override bool CanHandle(Parser.MifObjectModel.Variable.Variable message)
		{
			return true;
		}

		protected override void Handle(Parser.MifObjectModel.Variable.Variable message)
		{
			var variablePlaceholder =
				_garletorFrameworkService.CreatePlaceholder(string.Format(CultureInfo.InvariantCulture, "<v type=\"{0}\"/>", message.Name.UnescapeFromMif()));
			// A missing definition leaves the display text null instead of failing.
			variablePlaceholder.Properties.DisplayText = message.Definition?.UnescapeFromMif();
			// MayExclude, unlike the conditional marker's IncludeWithText, lets segmentation leave
			// this placeholder outside a segment.
			variablePlaceholder.Properties.SegmentationHint = SegmentationHint.MayExclude;
			variablePlaceholder.Properties.SetMetaData(FilterConstants.VariableLocationMetadataKey, message.Location.ToString());
			_processingContext.CurrentMarkupContainer.Add(variablePlaceholder);
		}
	}
}
