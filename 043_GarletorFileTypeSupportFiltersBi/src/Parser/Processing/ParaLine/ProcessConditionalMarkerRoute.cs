/*
 * Turns conditional-text markers in paragraph lines into placeholders in the current markup
 * container. When the conditional context asks to skip markers, the route records only each
 * marker's location in shared conditional metadata and emits nothing. Otherwise, a marker whose
 * text starts with "+" names a hidden condition by id. The route finds that paragraph through the
 * MIF object model context, uses its unescaped condition name as the placeholder label, and may
 * queue the paragraph for postponed processing. Any other marker text is used as the label
 * directly.
 */
using System;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Conditional;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ParaLine
{
	internal class ProcessConditionalMarkerRoute : FilterRoute<Marker>
	{
		private readonly FrameMakerSettingsContext _frameMakerSettingsContext;
		private readonly FilterProcessingContext _mifParserContext;
		private readonly GarletorFrameworkService _garletorFrameworkService;
		private readonly MifObjectModelProcessingContext _processingContext;
		private readonly ConditionalProcessingContext _conditionalProcessingContext;

		public ProcessConditionalMarkerRoute(FilterProcessingContext mifParserContext, GarletorFrameworkService garletorFrameworkService,
		                                     FrameMakerSettingsContext frameMakerSettingsContext,
		                                     MifObjectModelProcessingContext processingContext, ConditionalProcessingContext conditionalProcessingContext)
		{
			_mifParserContext = mifParserContext;
			_garletorFrameworkService = garletorFrameworkService;
			_frameMakerSettingsContext = frameMakerSettingsContext;
			_processingContext = processingContext;
			_conditionalProcessingContext = conditionalProcessingContext;
		}

		/// <summary>
		/// Only markers whose Type is exactly the string "10" reach Handle; all other marker types
		/// are left to other routes.
		/// </summary>
		protected override bool CanHandle(Marker message)
		{
			return message.Type == "10";
		}

		protected override void Handle(Marker message)
		{
			if (_conditionalProcessingContext.SkipConditionalMarkers)
			{
				// The first character picks the metadata key: text starting with '-' is stored
				// under the start key, and anything else under the end key.
				var key = message.Text[0] == '-' ? "ConditionalStartMarkerToCopyLocation" : "ConditionalEndMarkerToCopyLocation";
				_conditionalProcessingContext.ConditionalMetadata.Add(key, message.Location.ToString());
				return;
			}
			var isHiddenConditionStart = message.Text.StartsWith("+", StringComparison.Ordinal);
			// Without a leading "+", the marker text itself becomes the condition name, and it is
			// not unescaped.
			if (!isHiddenConditionStart)
			{
				CreateAndAddConditionalMarkerPlaceholder(message, message.Text);
				return;
			}

			// For marker text "+abc" the id is "abc", which keys the table of paragraphs recorded
			// for hidden conditions.
			var conditionalId = message.Text.Substring(1);
			var para = _processingContext.ParasByHiddenConditionalId[conditionalId];
			var conditionalName = para.ConditionalName.UnescapeFromMif();

			CreateAndAddConditionalMarkerPlaceholder(message, conditionalName);

			// The hidden paragraph is handed to postponed processing only after its placeholder is
			// added, and only when the settings ask for hidden conditional text.
			if (_frameMakerSettingsContext.CommonSettings.ProcessHiddenConditionalText)
			{
				_mifParserContext.AddPostponedProcessing(para);
			}
		}

		private void CreateAndAddConditionalMarkerPlaceholder(Marker message, string conditionalName)
		{
			var variablePlaceholder =
				_garletorFrameworkService.CreatePlaceholder(string.Format(CultureInfo.InvariantCulture, "<cns condition=\"{0}\"/>", conditionalName));
			variablePlaceholder.Properties.DisplayText = conditionalName;
			// IncludeWithText keeps the placeholder inside the segment with its surrounding text,
			// and the marker location is kept as metadata for later use.
			variablePlaceholder.Properties.SegmentationHint = SegmentationHint.IncludeWithText;
			variablePlaceholder.Properties.SetMetaData(FilterConstants.MarkerLocationMetaKey, message.Location.ToString());
			_mifParserContext.CurrentMarkupContainer.Add(variablePlaceholder);
		}
	}
}
