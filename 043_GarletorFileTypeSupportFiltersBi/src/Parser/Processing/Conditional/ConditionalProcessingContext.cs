/*
 * Holds the conditional-marker state shared between routes: whether markers are skipped, the
 * metadata gathered meanwhile, and the formatting of the hidden conditional.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Conditional
{
	internal class ConditionalProcessingContext
	{
		public bool SkipConditionalMarkers { get; set; }
		public Dictionary<string, string> ConditionalMetadata { get; set; }
		public IFormattingGroup HiddenConditionalFormatting { get; set; }

		public ConditionalProcessingContext()
		{
			// Created empty so callers can test keys and add to it without a null check.
			ConditionalMetadata = new Dictionary<string, string>();
		}
	}
}
