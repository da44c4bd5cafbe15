/*
 * Turns each Conditional message into a placeholder tag in the current markup container. CanHandle
 * accepts every message. While the shared context says markers are skipped, no placeholder is
 * emitted. Only the first conditional's location and formatting are stored in the context.
 * Otherwise open formatting containers are closed, the placeholder is appended, and the last
 * inline formatting of the paragraph line is applied again. The closing and reapplying keep the
 * placeholder outside any formatting that was open.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.MifPara;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Conditional
{
	internal class ProcessConditionalRoute : FilterRoute<Parser.MifObjectModel.Conditional.Conditional>
	{
		private readonly FormattingParserService _formattingParserService;
		private readonly FilterProcessingContext _filterProcessingContext;
		private readonly GarletorFrameworkService _garletorFrameworkService;
		private readonly ParaFormattingContext _paraFormattingContext;
		private readonly ConditionalProcessingContext _conditionalProcessingContext;
		private readonly ConditionalFormattingService _conditionalFormattingService;

		public ProcessConditionalRoute(FormattingParserService formattingParserService,
			FilterProcessingContext filterProcessingContext,
			GarletorFrameworkService garletorFrameworkService,
			ParaFormattingContext paraFormattingContext,
			ConditionalProcessingContext conditionalProcessingContext,
			ConditionalFormattingService conditionalFormattingService)
		{
			_formattingParserService = formattingParserService;
			_filterProcessingContext = filterProcessingContext;
			_garletorFrameworkService = garletorFrameworkService;
			_paraFormattingContext = paraFormattingContext;
			_conditionalProcessingContext = conditionalProcessingContext;
			_conditionalFormattingService = conditionalFormattingService;
		}

		protected override bool CanHandle(Parser.MifObjectModel.Conditional.Conditional message)
		{
			return true;
		}

		protected override void Handle(Parser.MifObjectModel.Conditional.Conditional message)
		{
			if (_conditionalProcessingContext.SkipConditionalMarkers)
			{
				// The key acts as a "first one wins" flag. Later conditionals seen while skipping
				// leave the stored location and formatting untouched as long as the key stays in
				// the dictionary.
				if (!_conditionalProcessingContext.ConditionalMetadata.ContainsKey("ConditionalToCopyLocation"))
				{
					_conditionalProcessingContext.ConditionalMetadata.Add("ConditionalToCopyLocation", message.Location.ToString());
					_conditionalProcessingContext.HiddenConditionalFormatting = _conditionalFormattingService.CreateFormatting(message);
				}
				return;
			}
			// Closing before the placeholder is added keeps it from landing inside an open
			// formatting container. The reapply step after it resumes the same inline formatting
			// for the text that follows.
			_formattingParserService.CloseAllOpenFormattingContainers();
			AddPlaceholder(message);
			_formattingParserService.HandleFontFromParaLine(_paraFormattingContext.LastAppliedInlineFormatting);
		}

		private void AddPlaceholder(Parser.MifObjectModel.Conditional.Conditional conditional)
		{
			// For a conditional whose string form unescapes to Draft, the tag content is <cns
			// condition="Draft"> and the display text is Draft.
			var tagValue = conditional.ToString().UnescapeFromMif();
			var placeholder = _garletorFrameworkService.CreatePlaceholder(string.Format(CultureInfo.InvariantCulture, "<cns condition=\"{0}\">", tagValue));
			placeholder.Properties.DisplayText = tagValue;
			placeholder.Properties.SegmentationHint = SegmentationHint.Include;
			
			// in case of conditional start we are setting location so we can get it later
			if (conditional.Location != null)
			{
				placeholder.Properties.SetMetaData(FilterConstants.StartsAtMetadataKey, conditional.Location.ToString());
			}
			else
			{
				// for conditionals that cover more than one set of conditions
				for(int i=0; i< conditional.InConditions.Count; i++)
				{
					var condition = conditional.InConditions[i];
					placeholder.Properties.SetMetaData(FilterConstants.Conditional.ConditionMetaKey+i , condition);
				}
			}

			// The flag is written only when true; a missing key therefore stands for false.
			if (conditional.IsAddedByTheParser)
			{
				placeholder.Properties.SetMetaData(FilterConstants.Conditional.IsAddedByTheParserMetaKey, bool.TrueString);
			}

			_filterProcessingContext.CurrentMarkupContainer.Add(placeholder);
		}
	}
}
