/*
 * Splits subtitle text around speaker markers of the form ">> Name:" and appends the pieces to a
 * container in their original order. Plain runs become text items, and each marker becomes a
 * placeholder that stays with the text and displays only the name. IsSpeakerTag uses the same
 * pattern to recognise those placeholders afterwards.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser.Services;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Common
{
    internal static class SpeakerTagsHelper
    {
        /// <summary>
        /// Group 1 captures the name up to the colon, and the match also takes one optional space
        /// after the colon.
        /// </summary>
        private static readonly Regex SpeakerNoteRegex = new Regex(@">> ([^:]+): ?");

		public static void HandleTextAndConvertSpeakerTags(string text, IAbstractMarkupDataContainer outputContainer, GarletorFrameworkService garletorFrameworkService)
		{
			var matches = SpeakerNoteRegex.Matches(text);
			var lastStartIndex = 0;
			foreach (Match matchItem in matches)
			{
				// This skips empty text items when a marker starts the string or directly follows
				// another marker.
				if (matchItem.Index > lastStartIndex)
				{
					var subText = text.Substring(lastStartIndex, matchItem.Index - lastStartIndex);
					var itemText = garletorFrameworkService.CreateText(subText);
					outputContainer.Add(itemText);
				}

				var placeholder = garletorFrameworkService.CreatePlaceholder(matchItem.Value);
				placeholder.Properties.SegmentationHint = SegmentationHint.IncludeWithText;
				placeholder.Properties.DisplayText = matchItem.Groups[1].Value;
				outputContainer.Add(placeholder);

				// Example: for "Hi >> Ann: yes" the match is at 3 with value ">> Ann: ", so "Hi "
				// is added, then a placeholder showing "Ann", and the index moves to 11, leaving
				// "yes".
				lastStartIndex = matchItem.Index + matchItem.Value.Length;
			}

			if (lastStartIndex < text.Length)
			{
				var lastSubText = text.Substring(lastStartIndex);
				var lastItemText = garletorFrameworkService.CreateText(lastSubText);
				outputContainer.Add(lastItemText);
			}
		}

        public static bool IsSpeakerTag(IPlaceholderTag placeholder)
        {
			return SpeakerNoteRegex.Match(placeholder.Properties.TagContent).Success;
        }
    }
}
