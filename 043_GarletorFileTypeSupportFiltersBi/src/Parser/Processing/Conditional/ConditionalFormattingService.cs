/*
 * Builds the formatting group that represents a conditional marker's look. A track-change style,
 * when present, is the only style added; otherwise every listed style is added, each with the
 * value true. For colour, a track-change colour is added as text colour and returns at once, so
 * background and text colour are then ignored. Without it, background and text colour are each
 * added only if set.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Conditional;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Conditional
{
	internal class ConditionalFormattingService
	{
		private readonly GarletorFrameworkService _garletorFrameworkService;

		public ConditionalFormattingService(GarletorFrameworkService garletorFrameworkService)
		{
			_garletorFrameworkService = garletorFrameworkService;
		}

		public IFormattingGroup CreateFormatting(ConditionalBase conditional)
		{
			var formattingGroup = new FormattingGroup();
			// A track-change style takes precedence: the conditional's own Styles collection is
			// not read at all in that case.
			if (conditional.TrackChangeStyle != null)
			{
				formattingGroup.Add(_garletorFrameworkService.CreateFormattingItem(conditional.TrackChangeStyle, bool.TrueString));
			}
			else
			{
				var conditionalStyles = from style in conditional.Styles
										select _garletorFrameworkService.CreateFormattingItem(style, System.Boolean.TrueString);
				foreach (var conditionalStyle in conditionalStyles)
				{

					formattingGroup.Add(conditionalStyle);
				}
			}

			// Returning here means a conditional with both a track-change colour and its own
			// TextColor or BackgroundColor keeps only the track-change colour.
			if (conditional.TrackChangeColor != null)
			{
				formattingGroup.Add(new KeyValuePair<string, IFormattingItem>(TextColor.Name, new TextColor(conditional.TrackChangeColor.Value)));
				return formattingGroup;
			}

			if (conditional.BackgroundColor != null)
			{
				formattingGroup.Add(new KeyValuePair<string, IFormattingItem>(BackgroundColor.Name, new BackgroundColor(conditional.BackgroundColor.Value)));
			}

			if (conditional.TextColor != null)
			{
				formattingGroup.Add(new KeyValuePair<string, IFormattingItem>(TextColor.Name, new TextColor(conditional.TextColor.Value)));
			}

			return formattingGroup;
		}
	}
}
