/*
 * Turns emoji placeholders back into markup when writing. Each placeholder found in the paragraph
 * unit is replaced, at the same position in its parent, by one of two things. If none of its
 * metadata keys starts with "cf_", it becomes plain emoji text. Otherwise it becomes a tag pair
 * rebuilt from that embedded metadata.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Emoji;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Processors
{
	internal class ExcelEmojiWriterProcessor : AbstractBilingualContentProcessor
	{
		public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
		{
			// The list is gathered before any replacement, so the loop never walks a container it
			// is changing.
			List<IPlaceholderTag> emojis = EmojiWriterProcessorCommon.FindAllEmojiPlaceholderTags(paragraphUnit);

			foreach (IPlaceholderTag emoji in emojis)
			{
				IAbstractMarkupData newItem = ConvertEmojiToOriginalMarkupEquivalent(emoji);

				// Inserting at the placeholder's index pushes the placeholder one slot right, so
				// removing it afterwards leaves the new item exactly where it was.
				emoji.Parent.Insert(emoji.IndexInParent, newItem);

				emoji.RemoveFromParent();
			}

			base.ProcessParagraphUnit(paragraphUnit);
		}

		private IAbstractMarkupData ConvertEmojiToOriginalMarkupEquivalent(IPlaceholderTag emoji)
		{
			if (!emoji.Properties.MetaData.Any(kvp => kvp.Key.StartsWith("cf_", StringComparison.Ordinal)))
			{
				return EmojiWriterProcessorCommon.CreateEmojiText(emoji, ItemFactory);
			}

			return EmojiWriterProcessorCommon.CreateEmojiTagPairBasedOnEmbeddedMetadata(emoji, ItemFactory);
		}
	}
}
