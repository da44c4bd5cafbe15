using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.Processors.Emoji;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Idml.EmojiProcessors
{
	public class IdmlEmojiParserProcessor : AbstractBilingualContentProcessor
	{
		public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
		{
			Process(paragraphUnit.Source);

			base.ProcessParagraphUnit(paragraphUnit);
		}

		/// <summary>
		/// Goes through the container (and its inner containers).
		/// </summary>
		/// <param name="container">The abstract markup container.</param>
		private void Process(IAbstractMarkupDataContainer container)
		{
			var consecutiveITexts = new List<IText>();
			// Iterates over a snapshot because processing inserts and removes children of this
			// container.
			foreach (var amd in container.ToList())
			{
				var text = amd as IText;
				if (text != null)
				{
					consecutiveITexts.Add(text);
				}
				else
				{
					//  If the iTexts are broken by something else they are no longer consecutive: we handle the batch here.
					if (consecutiveITexts.Count != 0)
					{
						// Flushed before recursing so that batches never span locked content or
						// nested containers.
						HandleConsecutiveITexts(consecutiveITexts);
						consecutiveITexts.Clear();
					}
					var lockedContent = amd as ILockedContent;
					if (lockedContent != null)
					{
						Process(lockedContent.Content);
					}
					else
					{
						var innerContainer = amd as IAbstractMarkupDataContainer;
						if (innerContainer != null)
						{
							Process(innerContainer);
						}
					}
				}
			}
			// Last batch to process perhaps.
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
			// OPTIMIZATION: this is perhaps the most common scenario after pre-analysis: don't create a new list just to check if there are any emojis in a single item.
			if (consecutiveITexts.Count == 1)
			{
				text = consecutiveITexts[0].Properties.Text;
				matches = EmojiConstants.EmojiRecognitionRegex.Matches(text);
				if (matches.Count == 0)
				{
					return;
				}
			}
			else
			{
				var sb = new StringBuilder();
				foreach (var iText in consecutiveITexts)
				{
					sb.Append(iText.Properties.Text);
				}
				text = sb.ToString();
				matches = EmojiConstants.EmojiRecognitionRegex.Matches(text);
			}

			var parentContainer = consecutiveITexts[0].Parent;

			// Batch text is rebuilt by concatenation, so an emoji split across several ITexts is
			// still matched; all new items go into the first item's parent.
			ProcessMatches(parentContainer, consecutiveITexts, matches, text);

			// Runs even when the batch had no matches, since only single-item batches return
			// early.
			if (!HasEmojiFont(parentContainer) || !AllChildrenAreEmoji(parentContainer))
			{
				return;
			}

			// Reached only when the wrapper names an emoji font in its "property" metadata and
			// every child is an emoji placeholder, so the cast is safe because HasEmojiFont
			// already required an ITagPair.
			RemoveEmojisTagParent((ITagPair)parentContainer);
		}

		private void ProcessMatches(IAbstractMarkupDataContainer parentContainer, IReadOnlyList<IText> consecutiveITexts, MatchCollection matches, string text)
		{
			// Inserting before removing the old items keeps this index valid: new items land ahead
			// of the originals, which are then removed.
			var insertIndex = consecutiveITexts[0].IndexInParent;
			int lastIndex = 0;

			foreach (Match match in matches)
			{
				if (match.Index > lastIndex)
				{
					// Add preceding text as an IText object
					string precedingText = text.Substring(lastIndex, match.Index - lastIndex);
					parentContainer.Insert(insertIndex, CreateText(precedingText));
					insertIndex++;
				}

				// Add emoji as an IPlaceholderTag object
				parentContainer.Insert(insertIndex, CreatePlaceholder(match.Value));
				insertIndex++;

				// Example: with "ab😀c" the match is at index 2, length 2, so the result is "ab", a
				// placeholder, then "c".
				lastIndex = match.Index + match.Length;
			}

			// Add remaining text after last match as an IText object
			if (lastIndex < text.Length)
			{
				parentContainer.Insert(insertIndex, CreateText(text.Substring(lastIndex)));
			}

			// remove old itext
			foreach (var itext in consecutiveITexts)
			{
				itext.RemoveFromParent();
			}
		}

		private static bool HasEmojiFont(IAbstractMarkupDataContainer container)
		{
			var at = container as ITagPair;
			return at != null && at.TagProperties.MetaDataContainsKey("property") && at.TagProperties.GetMetaData("property")
				.ToLower(CultureInfo.InvariantCulture).Contains("emoji");
		}

		private static bool AllChildrenAreEmoji(IAbstractMarkupDataContainer container)
		{
			foreach (var amd in container)
			{
				if (amd is IPlaceholderTag ph)
				{
					// Any other child, including plain text, makes the wrapper ineligible for
					// removal.
					if (ph.TagProperties.MetaDataContainsKey("GARLETOR:Emoji"))
					{
						continue;
					}
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// For an itext to be able to inherit the source formatting it must not be inside a tag pair.
		/// As opposed to some (ALS) parse processors, we don't need to check for inheritable formatting.
		/// </summary>
		private static void RemoveEmojisTagParent(IAbstractTag emojisParent)
		{
			var emojisParentContainer = emojisParent.Parent;
			var emojisParentIndex = emojisParent.IndexInParent;
			// We must manipulate children only from one level at a time (parents out of the main loop hierarchy need not be manipulated otherwise it might lead to exceptions.)
			emojisParent.RemoveFromParent();

			// Iterates over a clone because the wrapper is already detached; each child is cloned
			// again and detached so it can be inserted into the grandparent, keeping the original
			// order by advancing the index.
			foreach (var ph in (ITagPair)emojisParent.Clone())
			{
				var oldPh = (IPlaceholderTag)ph.Clone();
				oldPh.RemoveFromParent();
				// Every metadata entry of the wrapper is copied onto each placeholder, overwriting
				// keys with the same name, so the formatting survives once the wrapper is gone.
				foreach (var kvp in emojisParent.TagProperties.MetaData)
				{
					oldPh.Properties.SetMetaData(kvp.Key, kvp.Value);
				}
				emojisParentContainer.Insert(emojisParentIndex, oldPh);
				emojisParentIndex++;
			}
		}

		private IText CreateText(string content)
		{
			return ItemFactory.CreateText(PropertiesFactory.CreateTextProperties(content));
		}

		private IPlaceholderTag CreatePlaceholder(string emoji)
		{
			var placeHolderTagProperties = PropertiesFactory.CreatePlaceholderTagProperties(emoji);
			placeHolderTagProperties.TagContent = "emoji";
			placeHolderTagProperties.DisplayText = "emoji";
			placeHolderTagProperties.SegmentationHint = SegmentationHint.IncludeWithText;
			placeHolderTagProperties.TextEquivalent = emoji;

			// We need an identifier for later, so we don't have to parse the content again, to determine if the range should become a paragraph unit of their own.
			placeHolderTagProperties.SetMetaData("GARLETOR:Emoji", bool.TrueString);
			return ItemFactory.CreatePlaceholderTag(placeHolderTagProperties);
		}
	}
}
