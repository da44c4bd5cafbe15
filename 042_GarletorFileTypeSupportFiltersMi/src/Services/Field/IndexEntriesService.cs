/*
 * Turns the translated paragraph units of one Word index entry into the text of an XE field code.
 * Units whose properties carry the index-entry context count as entry fields and all others as
 * heading fields. The first entry field gives the main entry and a second one gives the sub-entry.
 * Heading text comes from the heading fields or, when they are missing, from text placed directly
 * inside "so" tag pairs in the entry fields. The sort-order tag validation also calls
 * IsInIndexEntryContext and GetHeadingFields, so both stay in step with the build.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Resources;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field
{
	internal class IndexEntriesService
	{
		/// <summary>
		/// Splits the units into entry and heading fields, keeping their order, and puts " XE " in
		/// front of the built text. Example: entry units "Apple" and "Red" with no headings give
		/// XE "Apple:Red" followed by a space.
		/// </summary>
		public string GetTargetIndexEntryText(IList<IParagraphUnit> paragraphUnits)
		{
			var entryFields = GetEntryFields(paragraphUnits);
			var headingFields = GetHeadingFields(paragraphUnits);

			return " XE " + BuildIndexEntryText(entryFields, headingFields);
		}

		/// <summary>
		/// Picks one of eight formats from which of sub-entry, first heading and second heading are
		/// empty. A colon joins main entry to sub-entry and first heading to second heading. Only
		/// the all-empty case has no trailing space. With only a second heading, the \y text starts
		/// with a colon: main "Apple" and second heading "aka" give "Apple" \y ":aka".
		/// </summary>
		private static string BuildIndexEntryText(List<IParagraphUnit> entryFields, List<IParagraphUnit> headingFields)
		{
			var mainEntryFieldText = GetMainEntryFieldText(entryFields);
			var subEntryFieldText = GetSubEntryFieldText(entryFields);
			var firstHeadingText = GetFirstHeadingText(headingFields, entryFields);
			var secondHeadingText = GetSecondHeadingText(headingFields, entryFields);

			if (string.IsNullOrEmpty(subEntryFieldText) && string.IsNullOrEmpty(firstHeadingText) && string.IsNullOrEmpty(secondHeadingText))
			{
				return "\"" + mainEntryFieldText + "\"";
			}

			if (!string.IsNullOrEmpty(subEntryFieldText) && string.IsNullOrEmpty(firstHeadingText) && string.IsNullOrEmpty(secondHeadingText))
			{
				return "\"" + mainEntryFieldText + ":" + subEntryFieldText + "\" ";
			}

			if (string.IsNullOrEmpty(subEntryFieldText) && !string.IsNullOrEmpty(firstHeadingText) && string.IsNullOrEmpty(secondHeadingText))
			{
				return "\"" + mainEntryFieldText + "\" \\y \"" + firstHeadingText + "\" ";
			}

			if (!string.IsNullOrEmpty(subEntryFieldText) && !string.IsNullOrEmpty(firstHeadingText) && string.IsNullOrEmpty(secondHeadingText))
			{
				return "\"" + mainEntryFieldText + ":" + subEntryFieldText + "\" \\y \"" + firstHeadingText + "\" ";
			}

			if (!string.IsNullOrEmpty(subEntryFieldText) && !string.IsNullOrEmpty(firstHeadingText) && !string.IsNullOrEmpty(secondHeadingText))
			{
				return "\"" + mainEntryFieldText + ":" + subEntryFieldText + "\" \\y \"" + firstHeadingText + ":" + secondHeadingText + "\" ";
			}

			if (string.IsNullOrEmpty(subEntryFieldText) && string.IsNullOrEmpty(firstHeadingText) && !string.IsNullOrEmpty(secondHeadingText))
			{
				return "\"" + mainEntryFieldText + "\" \\y \":" + secondHeadingText + "\" ";
			}

			if (!string.IsNullOrEmpty(subEntryFieldText) && string.IsNullOrEmpty(firstHeadingText) && !string.IsNullOrEmpty(secondHeadingText))
			{
				return "\"" + mainEntryFieldText + ":" + subEntryFieldText + "\" \\y \":" + secondHeadingText + "\" ";
			}

			// The remaining combination, no sub-entry with both headings.
			return "\"" + mainEntryFieldText + "\" \\y \"" + firstHeadingText + ":" + secondHeadingText + "\" ";
		}

		/// <summary>
		/// Keeps only units with the index-entry context. GetHeadingFields returns the complement,
		/// so each unit lands in exactly one of the two lists.
		/// </summary>
		public List<IParagraphUnit> GetEntryFields(IEnumerable<IParagraphUnit> paragraphUnits)
		{
			return paragraphUnits.Where(IsInIndexEntryContext).ToList();
		}

		public List<IParagraphUnit> GetHeadingFields(IEnumerable<IParagraphUnit> paragraphUnits)
		{
			return paragraphUnits.Where(pu => !IsInIndexEntryContext(pu)).ToList();
		}

		private static string GetMainEntryFieldText(IEnumerable<IParagraphUnit> entryFields)
		{
			// An empty entry list gives an empty main entry rather than an error.
			var mainEntry = entryFields.FirstOrDefault();

			return mainEntry != null ? GetEntryFieldText(mainEntry) : string.Empty;
		}

		private static string GetSubEntryFieldText(IList<IParagraphUnit> entryFields)
		{
			// A sub-entry is read only when there are exactly two entry fields; with one, or with
			// three or more, it is empty.
			if (entryFields.Count != 2)
			{
				return string.Empty;
			}

			var subEntry = entryFields[1];

			return GetEntryFieldText(subEntry);
		}

		/// <summary>
		/// Text inside tag pairs, such as sort-order tags, is left out here because it is read
		/// separately as heading text. The empty seed yields "" when the target has no such text.
		/// </summary>
		private static string GetEntryFieldText(IParagraphUnit entryField)
		{
			return entryField.Target.AllSubItems
				.Where(x => x.GetType() == typeof(Text) && x.Parent.GetType() != typeof(TagPair))
				.Select(x => ((Text)x).Properties.Text)
				.Aggregate(string.Empty, (firstString, secondString) => firstString + secondString);
		}

		private static string GetFirstHeadingText(IEnumerable<IParagraphUnit> headingFields, IReadOnlyList<IParagraphUnit> entryFields)
		{
			// Without any heading field, the first heading falls back to the sort-order text of
			// the first entry field, so that entry list must not be empty here or the indexer
			// throws.
			var firstHeadingField = headingFields.FirstOrDefault();

			return firstHeadingField != null ? GetHeadingFieldText(firstHeadingField) : GetHeadingFieldTextFromSortOrderTag(entryFields[0]);
		}

		private static string GetSecondHeadingText(IReadOnlyList<IParagraphUnit> headingFields, IReadOnlyList<IParagraphUnit> entryFields)
		{
			// Uses a second heading field only when there are exactly two heading fields.
			// Otherwise, with exactly two entry fields, it takes the sort-order text of the
			// sub-entry field, and in every other case it is empty.
			if (headingFields.Count == 2)
			{
				var secondHeadingField = headingFields[1];
				return GetHeadingFieldText(secondHeadingField);
			}
			
			return entryFields.Count == 2 ? GetHeadingFieldTextFromSortOrderTag(entryFields[1]) : string.Empty;
		}

		private static string GetHeadingFieldText(IParagraphUnit headingField)
		{
			// Unlike entry text, every Text item counts here, including text inside tag pairs.
			// Aggregate has no seed, so the target needs at least one Text item or the call
			// throws.
			return headingField.Target.AllSubItems
				.Where(x => x.GetType() == typeof(Text))
				.Select(x => ((Text)x).Properties.Text)
				.Aggregate((firstString, secondString) => firstString + secondString);
		}

		private static string GetHeadingFieldTextFromSortOrderTag(IParagraphUnit entryField)
		{
			// Joins only text sitting directly in "so" tag pairs. The empty seed gives "" when
			// there is none.
			return entryField.Target.AllSubItems
				.Where(IsTextOfSortOrderTag)
				.Select(x => ((Text)x).Properties.Text)
				.Aggregate(string.Empty, (firstString, secondString) => firstString + secondString);
		}

		public bool HasSortOrderTagsInserted(IEnumerable<IParagraphUnit> paragraphUnits)
		{
			// True when the target of any unit holds text directly inside a "so" tag pair.
			return paragraphUnits.Any(paragraphUnit => paragraphUnit.Target.AllSubItems.Where(IsTextOfSortOrderTag).Any());
		}

		public bool IsInIndexEntryContext(IParagraphUnit paragraphUnit)
		{
			// Compares each context's display code with the shared index-entry code, so a unit
			// with no contexts counts as a heading field.
			return paragraphUnit.Properties.Contexts.Contexts.Any(context => context.DisplayCode == CommonStrings.IndexEntryContextInformationCode);
		}

		private static bool IsTextOfSortOrderTag(IAbstractMarkupData markupData)
		{
			// Matches exact runtime types, so subclasses of Text or TagPair do not count. The
			// start tag's display text must be exactly "so".
			return markupData.GetType() == typeof(Text) && markupData.Parent.GetType() == typeof(TagPair) && ((TagPair)markupData.Parent).StartTagProperties.DisplayText == "so";
		}
	}
}
