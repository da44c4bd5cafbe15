/*
 * Builds the quick-tag list offered for subtitle files. BuildStandardQuickTags first picks one of
 * two bold/italic/underline sets: plain b/i/u tags, or span tags whose attribute text comes from
 * TtmlQuickTagConstants. It then appends three quote-pair text tags and finally the base class's
 * default bidi tags, in that order. BuildDefaultBidiQuickTags skips the formatting and quote tags
 * and returns the bidi tags alone.
 */
using System.Collections.Generic;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Subtitles.Constants;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Formatting = Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Subtitles.QuickTags
{
	internal class SubtitlesQuickTagBuilder : AbstractQuickTagBuilder
	{
		private const string FiltersResourceAssemblyName = "Garletor.FileTypeSupport.Filters.Resources";

		/// <summary>
		/// Keyed by formatting name; each entry's Key is a format string and its Value is the
		/// argument formatted into it. The indexer throws KeyNotFoundException if the Bold, Italic
		/// or Underline name is absent.
		/// </summary>
		private static readonly IReadOnlyDictionary<string, KeyValuePair<string, string>> TagContentNameFormats =
			TtmlQuickTagConstants.StringFormatAttributeKeyValue;

		private const string ContentFormattingDisplayName = "span";
		/// <summary>
		/// The {0} slot receives the attribute text produced from a TagContentNameFormats entry, so
		/// each TTML start tag reads "&lt;span " + attribute + "&gt;".
		/// </summary>
		private const string ContentFormattingStartTag = "<span {0}>";
		private const string ContentFormattingEndTag = "</span>";

	    #region Public Methods
		public IList<IQuickTag> BuildStandardQuickTags(bool isTtmlFile = false)
		{
			// Both builders return a new List, so the Adds below append to it. The result order is
			// formatting tags, then quotes, then bidi tags.
			var standardQuickTags = isTtmlFile ? BuildTtmlQuickTags() : BuildCommonQuickTags();

			AddQuotesTags(standardQuickTags);

			var bidiQuickTags = CreateDefaultBidiQuickTags();
			foreach (var bidiQuickTag in bidiQuickTags)
			{
				standardQuickTags.Add(bidiQuickTag);
			}
			return standardQuickTags;
		}

		/// <summary>
		/// Each start tag is built in two steps: the entry's Key is formatted with its Value, and
		/// the result is placed into ContentFormattingStartTag. All three pairs share the same end
		/// tag and the display name "span".
		/// </summary>
		private IList<IQuickTag> BuildTtmlQuickTags()
		{
			return new List<IQuickTag>
				{
					CreateDefaultTagPair(
						QuickTagDefaultId.Bold,
						string.Format(
							CultureInfo.InvariantCulture,
							ContentFormattingStartTag,
							string.Format(
								CultureInfo.InvariantCulture,
								TagContentNameFormats[Formatting.Bold.Name].Key,
								TagContentNameFormats[Formatting.Bold.Name].Value)),
						ContentFormattingEndTag,
						ContentFormattingDisplayName),
					CreateDefaultTagPair(
						QuickTagDefaultId.Italic,
						string.Format(
							CultureInfo.InvariantCulture,
							ContentFormattingStartTag,
							string.Format(
								CultureInfo.InvariantCulture,
								TagContentNameFormats[Formatting.Italic.Name].Key,
								TagContentNameFormats[Formatting.Italic.Name].Value)),
						ContentFormattingEndTag,
						ContentFormattingDisplayName),
					CreateDefaultTagPair(
						QuickTagDefaultId.Underline,
						string.Format(
							CultureInfo.InvariantCulture,
							ContentFormattingStartTag,
							string.Format(
								CultureInfo.InvariantCulture,
								TagContentNameFormats[Formatting.Underline.Name].Key,
								TagContentNameFormats[Formatting.Underline.Name].Value)),
						ContentFormattingEndTag,
						ContentFormattingDisplayName),
				};
		}

		/// <summary>
		/// Plain HTML-style pairs for non-TTML subtitles; the display name matches the tag letter.
		/// </summary>
		private IList<IQuickTag> BuildCommonQuickTags()
		{
			return new List<IQuickTag>
				{
					CreateDefaultTagPair(
						QuickTagDefaultId.Bold,
						@"<b>",
						@"</b>",
						"b"),
					CreateDefaultTagPair(
						QuickTagDefaultId.Italic,
						@"<i>",
						@"</i>",
						"i"),
					CreateDefaultTagPair(
						QuickTagDefaultId.Underline,
						@"<u>",
						@"</u>",
						"u")
				};
		}

		/// <summary>
		/// Adds three text pairs, each wrapping a selection in an opening and a closing mark. Each
		/// pair also names an icon resource in the filters resource assembly.
		/// </summary>
		private void AddQuotesTags(ICollection<IQuickTag> quickTags)
		{
			quickTags.Add(
				CreateTextPair("GermanQuotes",
							   "„ “",
							   "Apply German quotes",
							   "„",
							   "“",
							   "„ “",
							   FiltersResourceAssemblyName,
							   "Garletor.FileTypeSupport.Filters.Resources.quickTagSpanishQuotes.ico"));

			quickTags.Add(
				CreateTextPair("EnglishStraightQuotes",
							   "“ ”",
							   "Apply English straight quotes",
							   "“",
							   "”",
							   "“ ”",
							   FiltersResourceAssemblyName,
							   "Garletor.FileTypeSupport.Filters.Resources.quickTagDoubleQuotes.ico"));

			// The French marks carry a no-break space (U+00A0) on their inner side, so each
			// guillemet stays on the same line as the quoted text.
			quickTags.Add(
				CreateTextPair("FrenchQuotes",
							   "«\u00A0»",
							   "Apply French quotes",
							   "«\u00A0",
							   "\u00A0»",
							   "«\u00A0»",
							   FiltersResourceAssemblyName,
							   "Garletor.FileTypeSupport.Filters.Resources.quickTagFrenchQuotes.ico"));
		}

		/// <summary>
		/// Returns only the bidi tags, with no formatting or quote tags.
		/// </summary>
		public IList<IQuickTag> BuildDefaultBidiQuickTags()
		{
			return CreateDefaultBidiQuickTags();
		}
		#endregion
	}
}
