using System.Collections.Generic;

using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Resources;

namespace Garletor.FileTypeSupport.Filters.Inx.Settings
{
	/// <summary>
	/// Builds a collection of QuickTags which will be displayed in the QuickTag area and can be inserted into the translation.
	/// </summary>
	public class QuickTagBuilder : AbstractQuickTagBuilder
	{
		/// <summary>
		/// Icons are embedded resources in this assembly. Each icon name below carries the same
		/// assembly name as its prefix, so both must change together.
		/// </summary>
		private const string FiltersResourceAssembly = "Garletor.FileTypeSupport.Filters.Resources";

		/// <summary>
		/// This method creates a list of quick tags
		/// </summary>
		public static IList<IQuickTag> BuildStandardQuickTags()
		{
			// A new builder is created on every call, so each caller receives its own list.
			QuickTagBuilder builder = new QuickTagBuilder();
			return builder.CreateStandardQuickTags();
		}

		internal IList<IQuickTag> CreateStandardQuickTags()
		{
			// Tags are added in a fixed sequence and the list is returned in that order, so
			// reordering these calls reorders the result.
			var quickTags = new List<IQuickTag>();

			// quick tags for default tag pair <cf ID='Bold'>..</cf>
			quickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Bold,
			                                   UserFormattingType.Bold.GetTagContent(),
			                                   "</cf>", "cf"));

			// quick tags for default tag pair <cf ID='Italic'>..</cf>
			quickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Italic,
			                                   UserFormattingType.Italic.GetTagContent(),
			                                   "</cf>", "cf"));

			// quick tags for default tag pair <cf ID='Underline'>..</cf>
			quickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Underline,
			                                   UserFormattingType.Underline.GetTagContent(),
			                                   "</cf>", "cf"));

			// quick tags for default tag pair <cf ID='Baseline'>..</cf>
			quickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Subscript,
			                                   UserFormattingType.Subscript.GetTagContent(),
			                                   "</cf>", "cf"));

			// quick tags for default tag pair <cf ID='Baseline'>..</cf>
			quickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.Superscript,
			                                   UserFormattingType.Superscript.GetTagContent(),
			                                   "</cf>", "cf"));

			// quick tags for tag pair <cf ID='NoBold'>..</cf>
			quickTags.Add(CreateTagPair("AdobeICMLDocuments.NoBold",
			                            UserFormattingType.NoBold.GetTagContent(),
			                            "</cf>", "cf",
			                            StringResources.NoBoldName,
			                            StringResources.NoBoldDescription,
			                            FiltersResourceAssembly,
			                            "Garletor.FileTypeSupport.Filters.Resources.quickTagNoBold.ico",
			                            false, UserFormattingType.NoBold.CreateFormatting(), true, false, false));

			// quick tags for tag pair <cf ID='NoItalics'>..</cf>
			quickTags.Add(CreateTagPair("AdobeFrameMakerDocuments.NoItalic",
			                            UserFormattingType.NoItalic.GetTagContent(),
			                            "</cf>", "cf",
			                            StringResources.NoItalicsName,
			                            StringResources.NoItalicsDescription,
			                            FiltersResourceAssembly,
			                            "Garletor.FileTypeSupport.Filters.Resources.quickTagNoItalic.ico",
			                            false,  UserFormattingType.NoItalic.CreateFormatting(), true, false, false));

			// quick tags for tag pair <cf ID='NoUnderline'>..</cf>
			quickTags.Add(CreateTagPair("AdobeICMLDocuments.NoUnderlining",
			                            UserFormattingType.NoUnderline.GetTagContent(),
			                            "</cf>", "cf",
			                            StringResources.NoUnderlineName,
			                            StringResources.NoUnderlineDescription,
			                            FiltersResourceAssembly,
			                            "Garletor.FileTypeSupport.Filters.Resources.quickTagNoUnderline.ico",
			                            false,  UserFormattingType.NoUnderline.CreateFormatting(), true, false, false));

			// quick tags for tag pair <cf ID='NormalBaseline'>..</cf>
			quickTags.Add(CreateTagPair("AdobeICMLDocuments.NormalPosition",
			                            UserFormattingType.NormalPosition.GetTagContent(),
			                            "</cf>", "cf",
			                            StringResources.NormalPositionName,
			                            StringResources.NormalPositionDescription,
			                            FiltersResourceAssembly,
			                            "Garletor.FileTypeSupport.Filters.Resources.quickTagNoSuperscript.ico",
			                            false, UserFormattingType.NormalPosition.CreateFormatting(), true, false, false));

			// quick tags for tag pair <cf ID='NoSubscriptSuperscript' Baseline='Normal'>..</cf>
			quickTags.Add(CreateTagPair("AdobeICMLDocuments.NormalCase",
			                            UserFormattingType.NormalCase.GetTagContent(),
			                            "</cf>", "cf",
			                            StringResources.NormalCaseName,
			                            StringResources.NormalCaseDescription,
			                            FiltersResourceAssembly,
			                            "Garletor.FileTypeSupport.Filters.Resources.quickTagNoSubscript.ico",
			                            false, UserFormattingType.NormalCase.CreateFormatting(), true, false, false));

			// quick tags for tag pair <cf ID='AllCaps' Letters='UpperCase'>..</cf>
			quickTags.Add(CreateTagPair("AdobeICMLDocuments.Uppercase",
			                            UserFormattingType.UpperCase.GetTagContent(),
			                            "</cf>", "cf",
			                            StringResources.UpperCaseName,
			                            StringResources.UpperCaseDescription,
			                            FiltersResourceAssembly,
			                            "Garletor.FileTypeSupport.Filters.Resources.quickTagAllCaps.ico",
			                            true,  UserFormattingType.UpperCase.CreateFormatting(), true, false, false));

			// quick tags for tag pair <so>..</so> (SortOrder)
			quickTags.Add(CreateTagPair("AdobeICMLDocuments.SortOrder",
			                            "<so>",
			                            "</so>", "so",
			                            StringResources.SortOrderName,
			                            StringResources.SortOrderDescription,
			                            FiltersResourceAssembly,
			                            "Garletor.FileTypeSupport.Filters.Resources.quickTagDefault.ico",
			                            false, null, false, false, false));

			// quick tags for tag pair <cf ID='SmallCaps'>..</cf>
			quickTags.Add(CreateDefaultTagPair(QuickTagDefaultId.SmallCaps,
			                                   UserFormattingType.SmallCaps.GetTagContent(),
			                                   "</cf>", "cf"));

			// The caller gets a mutable List, and changes to it do not affect later calls.
			return quickTags;
		}
	}
}
