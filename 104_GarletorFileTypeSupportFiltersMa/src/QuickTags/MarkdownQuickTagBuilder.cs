/*
 * Builds the Markdown filter's standard quick tags. These are tag pairs for italic, bold,
 * subscript, superscript and strikethrough, plus placeholders for the non-breaking and optional
 * hyphens, followed by the default bidi quick tags.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.QuickTags
{
	internal class MarkdownQuickTagBuilder : AbstractQuickTagBuilder
	{
		public IList<IQuickTag> CreateStandardQuickTags()
		{
			var quickTags = new List<IQuickTag>
			{
				CreateDefaultTagPair(QuickTagDefaultId.Italic, "i", "i", "i"),
				CreateDefaultTagPair(QuickTagDefaultId.Bold, "b", "b", "b"),
				CreateDefaultTagPair(QuickTagDefaultId.Subscript, "sub", "sub", "sub"),
				CreateDefaultTagPair(QuickTagDefaultId.Superscript, "sup", "sup", "sup"),
				CreateTagPair("Strikethrough", "s", "s", "s", StringResources.StrikethroughName, StringResources.StrikethroughDescription,
				              null, null, true, GetStrikethroughFormatting()),
				CreateDefaultPlaceholder(QuickTagDefaultId.NonBreakHyphen, "nonbreakhyphen", "‑"),
				CreateDefaultPlaceholder(QuickTagDefaultId.OptionalHyphen, "softbreakhyphen", "¬", false, true)
			};
			// The bidi quick tags are appended after the standard ones, so they come last in the
			// returned list.
			CreateDefaultBidiQuickTags().ToList().ForEach(value => quickTags.Add(value));
			return quickTags;
		}

		/// <summary>
		/// Returns a new formatting group that holds only strikethrough formatting.
		/// </summary>
		private IFormattingGroup GetStrikethroughFormatting()
		{
			var formattingItems = new FormattingGroup();
			formattingItems.Add(new Strikethrough());

			return formattingItems;
		}
	}
}
