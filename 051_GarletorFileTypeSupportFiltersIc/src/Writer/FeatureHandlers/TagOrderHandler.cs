/*
 * Detects tags that have left the segment where they started. Items must be passed in document
 * order. Each structure tag raises a counter, and an inline or formatting tag that carries a num
 * metadata value must find the counter equal to num. A mismatch on an inline tag, or on a
 * hyperlink, condition, hidden text or XML element formatting tag, throws an error that names the
 * kind; other formatting tags pass.
 */
using System;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;
using Garletor.FileTypeSupport.Filters.Icml.DynamicParser;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Filters.Icml.Resources;

namespace Garletor.FileTypeSupport.Filters.Icml.Writer.FeatureHandlers
{
	internal sealed class TagOrderHandler
	{
		/// <summary>
		/// The number of structure tags seen so far. It is never reset, so one instance serves one
		/// pass over the items.
		/// </summary>
		private int counterOfStructureTags;
		public TagOrderHandler()
		{
			counterOfStructureTags = 0;
		}

		public void CheckOrderOfMoveableTags(WriterPart item)
		{
			if (item.Type == TypeOutput.StructureTag)
			{
				counterOfStructureTags++;
				return;
			}

			if(!TagPositionIsWrong(item))
			{
				return;
			}

			switch (item.Type)
			{
				case TypeOutput.InLineTag:
				case TypeOutput.EndFormattingTag:
				case TypeOutput.StartFormattingTag:
					break;
				default:
					return;
			}

			if (item.Type == TypeOutput.InLineTag)
			{
				throw new FileTypeSupportException(StringResources.Error_InlineTagMoved);
			}
			if (IsOneOfListedTags(item, "<hyperlink", "</hyperlink>"))
			{
				throw new FileTypeSupportException(StringResources.Error_HyperlinkTagMoved);
			}
			if (IsOneOfListedTags(item, "<cnt", "</cnt>"))
			{
				throw new FileTypeSupportException(StringResources.Error_ConditionTagMoved);
			}
			if (IsOneOfListedTags(item, "<hcnt>", "</hcnt>"))
			{
				throw new FileTypeSupportException(StringResources.Error_HiddenTextTagMoved);
			}
			if (IsOneOfListedTags(item, "<tag ", "</tag>"))
			{
				throw new FileTypeSupportException(StringResources.Error_XmlElementTagMoved);
			}
		}

		private static bool IsOneOfListedTags(WriterPart item, string tag1, string tag2)
		{
			return item.TagContent.StartsWith(tag1, StringComparison.Ordinal) ||
				item.TagContent.StartsWith(tag2, StringComparison.Ordinal);
		}

		private bool TagPositionIsWrong(WriterPart item)
        {
			if(item.HasMetadata)
            {
				if(item.Type == TypeOutput.InLineTag || item.Type == TypeOutput.StartFormattingTag || item.Type == TypeOutput.EndFormattingTag)
                {
					string numStr = item.GetMetaData("num");
					// Example: num 3 with only two structure tags seen is a wrong position; parts
					// without num are never flagged.
					if(numStr != null && !string.IsNullOrEmpty(numStr))
                    {
						int num = Convert.ToInt32(numStr, CultureInfo.InvariantCulture);
						if(counterOfStructureTags != num)
                        {
							return true;
                        }
                    }
                }
            }
			return false;
        }	
	}
}
