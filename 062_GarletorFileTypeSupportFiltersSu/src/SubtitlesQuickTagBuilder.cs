/*
 * Builds quick tag lists for subtitle files. The standard list holds bold, italic and underline
 * tag pairs first, followed by the base class's default bidi tags; BuildDefaultBidiQuickTags
 * returns the bidi tags alone.
 */
using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.Subtitles
{
	internal class SubtitlesQuickTagBuilder : AbstractQuickTagBuilder
	{
		public IList<IQuickTag> BuildStandardQuickTags()
		{
			var allQuickTags = new List<IQuickTag>();

			allQuickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Bold, "<b>", "</b>", "b"));
			allQuickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Italic, "<i>", "</i>", "i"));
			allQuickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Underline, "<u>", "</u>", "u"));

			var defaultBidiQuickTags = CreateDefaultBidiQuickTags();
			foreach (var defaultBidiQuickTag in defaultBidiQuickTags)
			{
				allQuickTags.Add(defaultBidiQuickTag);				
			}

			return allQuickTags;
		}

		public IList<IQuickTag> BuildDefaultBidiQuickTags()
		{
			return CreateDefaultBidiQuickTags();
		}
	}
}
