/*
 * Builds the fixed list of quick tags that the ODF filters offer for inline character formatting.
 * BuildStandardQuickTags creates a new builder on each call, so every caller gets its own list.
 * Six tags (bold, italic, underline, subscript, superscript, small caps) come from the base
 * class's default pairs. Nine ODF-specific tags get their own ids, resource strings, embedded
 * icons and a formatting object built from the matching UserFormattingType. Each tag wraps its
 * text in that type's tag content and closes with "</cf>" under the tag name "cf". The base
 * class's default bidi tags are appended last.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;
using Garletor.FileTypeSupport.Filters.Odf.Resources.Odt;

namespace Garletor.FileTypeSupport.Filters.Odf.Settings
{
	/// <summary>
	/// Builder for the Odf specific quick tags.
	/// </summary>
	public class OdfQuickTagBuilder : AbstractQuickTagBuilder
	{
		/// <summary>
		/// Passed to CreateTagPair alongside each icon resource name; every icon name used here
		/// starts with this assembly name.
		/// </summary>
		private const string FiltersResourceAssembly = "Garletor.FileTypeSupport.Filters.Resources";

		/// <summary>
		/// Creates the standard Odf quick tags.
		/// </summary>
		/// <returns>The list</returns>
		public static IList<IQuickTag> BuildStandardQuickTags()
		{
			var builder = new OdfQuickTagBuilder();
			return builder.CreateStandardQuickTags();
		}

		#region Implementation
		internal IList<IQuickTag> CreateStandardQuickTags()
		{
			// Fetched once and reused for every CreateFormatting call below, so all custom tags
			// build their formatting from the same factory.
			var formattingFactory = PropertiesFactory.FormattingItemFactory;
			IList<IQuickTag> quickTags = new List<IQuickTag>();
			// Default pairs take only an id, opening content, closing tag and tag name; unlike
			// CreateTagPair, no name, description, icon or formatting object is passed here.
			var bold = CreateDefaultTagPair(QuickTagDefaultId.Bold, 
				UserFormattingType.Bold.GetTagContent(),
				"</cf>", 
				"cf");

			var italic = CreateDefaultTagPair(QuickTagDefaultId.Italic, 
				UserFormattingType.Italic.GetTagContent(),
				"</cf>", 
				"cf");

			var underline = CreateDefaultTagPair(QuickTagDefaultId.Underline, 
				UserFormattingType.Underline.GetTagContent(),
				"</cf>", 
				"cf");

			var subscript = CreateDefaultTagPair(QuickTagDefaultId.Subscript,
				UserFormattingType.Subscript.GetTagContent(),
				"</cf>",
				"cf");

			var superscript = CreateDefaultTagPair(QuickTagDefaultId.Superscript,
				UserFormattingType.Superscript.GetTagContent(),
				"</cf>",
				"cf");

			// Arguments after "cf" are display name, description, resource assembly, icon
			// resource, a flag, the formatting object, and three trailing flags. The flag after
			// the icon is true only for upper case, lower case and capitalization. The first
			// trailing flag is true for the three "no" tags, capitalization and yellow background,
			// and false for position and case tags.
			var noBold = CreateTagPair("ODFDocuments.NoBold",
				UserFormattingType.NoBold.GetTagContent(), 
				"</cf>", 
				"cf", 
				OdtStringResources.NoBoldName, 
				OdtStringResources.NoBoldDescription,
				FiltersResourceAssembly, 
				"Garletor.FileTypeSupport.Filters.Resources.quickTagNoBold.ico", false,
				UserFormattingType.NoBold.CreateFormatting(formattingFactory),
				true, false, false);

			var noItalic = CreateTagPair("ODFDocuments.NoItalic",
				UserFormattingType.NoItalic.GetTagContent(), 
				"</cf>",
				"cf", 
				OdtStringResources.NoItalicsName, 
				OdtStringResources.NoItalicsDescription,
				FiltersResourceAssembly, 
				"Garletor.FileTypeSupport.Filters.Resources.quickTagNoItalic.ico", false,
				UserFormattingType.NoItalic.CreateFormatting(formattingFactory),
				true, false, false);

			var noUnderline = CreateTagPair("ODFDocuments.NoUnderlining",
				UserFormattingType.NoUnderline.GetTagContent(), 
				"</cf>",
				"cf", 
				OdtStringResources.NoUnderlineName, 
				OdtStringResources.NoUnderlineDescription,
				FiltersResourceAssembly, 
				"Garletor.FileTypeSupport.Filters.Resources.quickTagNoUnderline.ico", false,
				UserFormattingType.NoUnderline.CreateFormatting(formattingFactory),
				true, false, false);

			// Reuses the no-superscript icon, since this tag returns text to the normal baseline.
			var normalPosition = CreateTagPair("ODFDocuments.NormalPosition",
				UserFormattingType.NormalPosition.GetTagContent(), 
				"</cf>",
				"cf", 
				OdtStringResources.NormalPositionName, 
				OdtStringResources.NormalPositionDescription,
				FiltersResourceAssembly, 
				"Garletor.FileTypeSupport.Filters.Resources.quickTagNoSuperscript.ico", false,
				UserFormattingType.NormalPosition.CreateFormatting(formattingFactory),
				false, false, false);

			// Normal case, lower case, upper case aside, capitalization and yellow background all
			// share the generic default icon.
			var normalCase = CreateTagPair("ODFDocuments.NormalCase",
				UserFormattingType.NormalCase.GetTagContent(), 
				"</cf>",
				"cf",
				OdtStringResources.NormalCaseName,
				OdtStringResources.NormalCaseDescription, 
				FiltersResourceAssembly,
				"Garletor.FileTypeSupport.Filters.Resources.quickTagDefault.ico", false,
				UserFormattingType.NormalCase.CreateFormatting(formattingFactory),
				false, false, false);

			var upperCase = CreateTagPair("ODFDocuments.Uppercase",
				UserFormattingType.UpperCase.GetTagContent(), 
				"</cf>", 
				"cf",
				OdtStringResources.UpperCaseName, 
				OdtStringResources.UpperCaseDescription, 
				FiltersResourceAssembly,
				"Garletor.FileTypeSupport.Filters.Resources.quickTagAllCaps.ico", true,
				UserFormattingType.UpperCase.CreateFormatting(formattingFactory),
				false, false, false);

			var lowerCase = CreateTagPair("ODFDocuments.Lowercase",
				UserFormattingType.LowerCase.GetTagContent(), 
				"</cf>", 
				"cf",
				OdtStringResources.LowerCaseName, 
				OdtStringResources.LowerCaseDescription, 
				FiltersResourceAssembly,
				"Garletor.FileTypeSupport.Filters.Resources.quickTagDefault.ico", true,
				UserFormattingType.LowerCase.CreateFormatting(formattingFactory),
				false, false, false);

			// Built among the custom tags but through the default path, like bold and italic, so
			// it carries no ODF resource strings.
			var smallCapitals = CreateDefaultTagPair(QuickTagDefaultId.SmallCaps,
				UserFormattingType.SmallCaps.GetTagContent(),
				"</cf>",
				"cf");

			var capitalized = CreateTagPair("ODFDocuments.Capitalization",
				UserFormattingType.Capitalization.GetTagContent(),
				"</cf>",
				"cf",
				OdtStringResources.CapitalizationName,
				OdtStringResources.CapitalizationDescription,
				FiltersResourceAssembly,
				"Garletor.FileTypeSupport.Filters.Resources.quickTagDefault.ico", true,
				UserFormattingType.Capitalization.CreateFormatting(formattingFactory),
				true, false, false);

			var yellowBackground = CreateTagPair("ODFDocuments.YellowBackgroundColor",
				UserFormattingType.YellowBackgroundColor.GetTagContent(),
				"</cf>", "cf",
				OdtStringResources.YellowBackgroundColorName,
				OdtStringResources.YellowBackgroundColorDescription,
				FiltersResourceAssembly,
				"Garletor.FileTypeSupport.Filters.Resources.quickTagDefault.ico", false,
				UserFormattingType.YellowBackgroundColor.CreateFormatting(formattingFactory),
				true, false, false);

			// The order of these Add calls is the order of the returned list; the bidi tags always
			// follow all fifteen.
			quickTags.Add(bold);
			quickTags.Add(italic);
			quickTags.Add(underline);
			quickTags.Add(subscript);
			quickTags.Add(superscript);
			quickTags.Add(noBold);
			quickTags.Add(noItalic);
			quickTags.Add(noUnderline);
			quickTags.Add(normalPosition);
			quickTags.Add(normalCase);
			quickTags.Add(upperCase);
			quickTags.Add(lowerCase);
			quickTags.Add(smallCapitals);
			quickTags.Add(capitalized);
			quickTags.Add(yellowBackground);

			// Supplied by the base class, so how many tags are appended here depends on
			// AbstractQuickTagBuilder and not on this method.
			var defaultBidiQuickTags = CreateDefaultBidiQuickTags();
			foreach (var quickTag in defaultBidiQuickTags)
			{
				quickTags.Add(quickTag);
			}
			
			return quickTags;
		}
		#endregion
	}
}
