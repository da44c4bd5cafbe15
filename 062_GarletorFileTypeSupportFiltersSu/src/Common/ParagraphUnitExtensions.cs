/*
 * Reads back the first context of a paragraph unit and the integer line index stored under its
 * "StartsAt" metadata. When the contexts, the context list or a parseable value is missing, it
 * throws InvalidOperationException rather than returning null or a default.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Common
{
	internal static class ParagraphUnitExtensions
	{
		public static IContextInfo DefaultContext(this IParagraphUnit paragraphUnit)
		{
			var paragraphUnitProperties = paragraphUnit.Properties;
			if (paragraphUnitProperties.Contexts == null)
			{
				throw new InvalidOperationException("No Contexts on paragraph!");
			}

			if (paragraphUnitProperties.Contexts.Contexts == null || paragraphUnitProperties.Contexts.Contexts.Count == 0)
			{
				throw new InvalidOperationException("No conte ContextInfo in the Context ofs paragraph!");
			}
			
			// Only index 0 is used, and any further contexts are ignored.
			return paragraphUnitProperties.Contexts.Contexts[0];
		}

		public static int GetStartLocation(this IParagraphUnit paragraphUnit)
		{
			string metadata = paragraphUnit.DefaultContext().GetMetaData("StartsAt");
			// A stored "12" yields 12, while missing or non-numeric text falls through to the
			// exception.
			if (metadata != null && int.TryParse(metadata, out var startLocation))
			{
				return startLocation;
			}

			throw new InvalidOperationException("Paragraph unit has no start location.");
		}
	}
}
