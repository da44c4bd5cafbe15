/*
 * Replaces emoji characters in a paragraph unit's source text with placeholder tags that keep the
 * emoji as their text equivalent. Process walks the markup tree, gathers each run of adjacent text
 * items, and passes it to HandleConsecutiveITexts. That method runs the emoji regex over the run's
 * joined text, and ProcessMatches rebuilds the run as text and placeholder items. When the
 * enclosing tag pair uses a font whose name contains "emoji" and now holds only emoji
 * placeholders, the pair is unwrapped and its formatting is copied onto each placeholder as
 * metadata.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.Processors.Emoji;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using IPlaceholderTag = Garletor.FileTypeSupport.Framework.BilingualApi.IPlaceholderTag;

namespace Garletor.FileTypeSupport.Filters.Icml.EmojiProcessors
{
	public class IcmlEmojiParserProcessor : AbstractBilingualContentProcessor
	{
		public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
		{
			// Only the source side is processed, and this happens before the base class sees the
			// unit.
			Process(paragraphUnit.Source);
			base.ProcessParagraphUnit(paragraphUnit);
		}

		private void Process(IAbstractMarkupDataContainer container)
		{
			var consecutiveITexts = new List<IText>();
			// Iterates a snapshot because the handlers insert and remove children of this
			// container while the loop runs.
			var children = container.ToList();

			foreach (var abstractMarkupData in children)
			{
				if (abstractMarkupData is IText iText)
				{
					consecutiveITexts.Add(iText);
					continue;
				}

				// A non-text item ends the current run, so the run is handled before recursing
				// into the item.
				if (consecutiveITexts.Count != 0)
				{
					HandleConsecutiveITexts(consecutiveITexts);
					consecutiveITexts.Clear();
				}

				if (abstractMarkupData is ILockedContent lockedContent)
				{
					Process(lockedContent.Content);
					continue;
				}

				if (abstractMarkupData is IAbstractMarkupDataContainer abstractMarkupDataContainer)
				{
					Process(abstractMarkupDataContainer);
					continue;
				}
			}

			if (consecutiveITexts.Count != 0)
			{
				HandleConsecutiveITexts(consecutiveITexts);
				consecutiveITexts.Clear();
			}
		}

		private void HandleConsecutiveITexts(IReadOnlyList<IText> consecutiveITexts)
		{
			MatchCollection matches;
			string text;
			// A lone text with no match is left untouched; a run of several texts is always
			// rebuilt, which merges it into fewer items even when nothing matches.
			if (consecutiveITexts.Count == 1) // check if text includes emoji
			{
				IText soleText = consecutiveITexts[0];
				text = soleText.Properties.Text;
				matches = EmojiConstants.EmojiRecognitionRegex.Matches(text);
				if (matches.Count == 0)
				{
					return;
				}
			}
			else // combine consecutive ITexts and check
			{
				var stringBuilder = new StringBuilder();
				foreach (IText iText in consecutiveITexts)
				{
					stringBuilder.Append(iText.Properties.Text);
				}
				text = stringBuilder.ToString();
				matches = EmojiConstants.EmojiRecognitionRegex.Matches(text);
			}

			// All texts in a run share this parent, since runs are only gathered among one
			// container's children.
			var parentContainer = consecutiveITexts[0].Parent;
			ProcessMatches(parentContainer, consecutiveITexts, matches, text);

			if (HasEmojiFont(parentContainer) && AllChildrenAreEmoji(parentContainer))
			{
				// The cast holds because HasEmojiFont returns true only for an ITagPair.
				RemoveEmojisTagParent((ITagPair)parentContainer);
			}
		}

		private void ProcessMatches(IAbstractMarkupDataContainer parentContainer, IReadOnlyList<IText> consecutiveITexts,
			MatchCollection matches, string text)
		{
			// New items go in front of the original texts, which are removed at the end. For
			// example, a 7-character text with a match at index 3 and length 2 becomes text[0..3],
			// a placeholder, then text[5..7].
			var iterator = consecutiveITexts[0].IndexInParent;
			int index = 0;
			foreach (Match match in matches)
			{
				if (match.Index > index)
				{
					string content = text.Substring(index, match.Index - index);
					parentContainer.Insert(iterator++, CreateText(content));
				}
				parentContainer.Insert(iterator++, CreatePlaceholder(match.Value));
				index = match.Index + match.Length;
			}
			if (index < text.Length)
			{
				string content = text.Substring(index, text.Length - index);
				parentContainer.Insert(iterator, CreateText(content));
			}

			foreach (var iText in consecutiveITexts)
			{
				iText.RemoveFromParent();
			}
		}

		private static bool HasEmojiFont(IAbstractMarkupDataContainer container)
		{
			if (container is ITagPair tagPair && tagPair.StartTagProperties.Formatting.ContainsKey("FontName"))
			{
				tagPair.StartTagProperties.Formatting.TryGetValue("FontName", out var item);
				// The check ignores case, so any font name containing "emoji" counts.
				return item.StringValue.ToLower(CultureInfo.InvariantCulture).Contains("emoji");
			}

			return false;
		}

		private static bool AllChildrenAreEmoji(IAbstractMarkupDataContainer container)
		{
			foreach (var child in container)
			{
				// Only placeholders flagged by CreatePlaceholder count; any other child, including
				// plain text, fails the check.
				if (!(child is IPlaceholderTag placeholderTag) ||
					!placeholderTag.TagProperties.MetaDataContainsKey("GARLETOR:Emoji"))
				{
					return false;
				}
			}
			return true;
		}

		private static void RemoveEmojisTagParent(ITagPair emojisParent)
		{
			var parent = emojisParent.Parent;
			int indexInParent = emojisParent.IndexInParent;
			emojisParent.RemoveFromParent();

			var emojisContent = (ITagPair)emojisParent.Clone();
			foreach (IAbstractMarkupData child in emojisContent)
			{
				var emojiPlaceholder = (IPlaceholderTag)child.Clone();
				emojiPlaceholder.RemoveFromParent();

				foreach (var item in emojisParent.StartTagProperties.Formatting)
				{
					emojiPlaceholder.Properties.SetMetaData(item.Key, item.Value.StringValue);
				}
				emojiPlaceholder.Properties.SetMetaData("tagContent", emojisParent.StartTagProperties.TagContent);

				// Placeholders take the removed pair's position in their original order, and each
				// one carries the pair's formatting and tag content as metadata.
				parent.Insert(indexInParent, emojiPlaceholder);
				++indexInParent;
			}
		}

		private IText CreateText(string content) => ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(content));

		private IPlaceholderTag CreatePlaceholder(string emoji)
		{
			IPlaceholderTagProperties placeholderTagProperties = PropertiesFactory.CreatePlaceholderTagProperties(emoji);
			placeholderTagProperties.TagContent = "emoji";
			placeholderTagProperties.DisplayText = "emoji";
			// Keeps the emoji inside the surrounding text when segmenting, and TextEquivalent
			// preserves the character itself.
			placeholderTagProperties.SegmentationHint = SegmentationHint.IncludeWithText;
			placeholderTagProperties.TextEquivalent = emoji;
			placeholderTagProperties.SetMetaData("GARLETOR:Emoji", bool.TrueString);
			return ItemFactory.CreatePlaceholderTag(placeholderTagProperties);
		}
	}
}
