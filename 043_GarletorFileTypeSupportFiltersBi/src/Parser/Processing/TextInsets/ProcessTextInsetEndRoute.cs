/*
 * Marks the end of a text inset with a placeholder added to the current markup container. The
 * placeholder carries the fixed markup <ti position="end"/> and the display text "ti", and it
 * stores the inset's location under the start-location metadata key. Its segmentation hint follows
 * the same ProcessTextInsetContent setting as the start placeholder built in
 * ProcessTextInsetRoute, so both ends are included or excluded together.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.TextInsets
{
	internal class ProcessTextInsetEndRoute : FilterRoute<TextInsetEnd>
	{
		private readonly GarletorFrameworkService _garletorFrameworkService;
		private readonly FilterProcessingContext _filterProcessingContext;
		private readonly FrameMakerSettingsContext _frameMakerSettingsContext;

		public ProcessTextInsetEndRoute(GarletorFrameworkService garletorFrameworkService, FilterProcessingContext filterProcessingContext,
		                                FrameMakerSettingsContext frameMakerSettingsContext)
		{
			_garletorFrameworkService = garletorFrameworkService;
			_filterProcessingContext = filterProcessingContext;
			_frameMakerSettingsContext = frameMakerSettingsContext;
		}

		protected override bool CanHandle(TextInsetEnd message)
		{
			// Every inset end is accepted, whatever its location or content.
			return true;
		}

		protected override void Handle(TextInsetEnd message)
		{
			IPlaceholderTag placeholderTag = CreatePlaceholderTag(message);

			_filterProcessingContext.CurrentMarkupContainer.Add(placeholderTag);
		}

		private IPlaceholderTag CreatePlaceholderTag(TextInsetEnd textInset)
		{
			var placeholderTag = _garletorFrameworkService.CreatePlaceholder("<ti position=\"end\"/>");
			placeholderTag.Properties.DisplayText = "ti";

			// When inset content is processed the tag is included in segments; otherwise Exclude
			// keeps it out of them.
			placeholderTag.Properties.SegmentationHint = _frameMakerSettingsContext.CommonSettings.ProcessTextInsetContent
				                                             ? SegmentationHint.Include
				                                             : SegmentationHint.Exclude;
			placeholderTag.Properties.SetMetaData(FilterConstants.StartsAtMetadataKey, textInset.Location.ToString());
			return placeholderTag;
		}
	}
}
