/*
 * Builds the standard quick-tag list for SubRip. It holds bold, italic and underline tag pairs,
 * followed by whatever bidi quick tags the base builder adds. The static entry point creates a
 * temporary builder only to call the instance method.
 */
using System.Collections.Generic;

using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.SubRip
{
    internal class QuickTagBuilder : AbstractQuickTagBuilder
    {
		/// <summary>
		/// Build standard quick tags
		/// </summary>
		public static IList<IQuickTag> BuildStandardQuickTags()
		{
			QuickTagBuilder tagBuilder = new QuickTagBuilder();
            return tagBuilder.CreateStandardQuickTags();
		}

		/// <summary>
		/// Build this file type's standard quick tags.
		/// </summary>
		internal IList<IQuickTag> CreateStandardQuickTags()
		{
			IList<IQuickTag> standardQuickTags = new List<IQuickTag>();

			// Each pair passes its default id, the start markup, the end markup and a short
			// display text.
			standardQuickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Bold, "<b>", "</b>", "b"));
			standardQuickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Italic, "<i>", "</i>", "i"));
			standardQuickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Underline, "<u>", "</u>", "u"));

			// The bidi tags come after the three formatting pairs, so the list keeps that order.
			foreach (IQuickTag quickTag in CreateDefaultBidiQuickTags())
			{
				standardQuickTags.Add(quickTag);
			}

		    return standardQuickTags;
		}
	}
}
