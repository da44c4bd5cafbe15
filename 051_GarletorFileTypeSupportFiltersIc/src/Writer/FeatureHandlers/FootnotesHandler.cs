/*
 * Relocates footnote bodies in a list of writer parts so that each one sits where its reference
 * stood. Check is fed one part at a time as the list grows. A full footnote reference raises
 * NeedDelay, and the delay drops on the first part after the closing footnote tag, so the whole
 * body is in the list before MoveTags runs. MoveTags pulls each body to its reference and turns
 * short references into plain structure tags. It then rejects footnote start tags that no
 * reference asked for and adds separator text after marked tags.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Icml.Auxiliary;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;
using Garletor.FileTypeSupport.Filters.Icml.DynamicParser;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Filters.Icml.Resources;

namespace Garletor.FileTypeSupport.Filters.Icml.Writer.FeatureHandlers
{
	internal sealed class FootnotesHandler : IWriterFeatureHandler
	{
		private readonly StylesManager styleManager;

		/// <summary>
		/// True between a footnote start tag and its closing tag; a full reference seen while it is
		/// true is rejected as a footnote inside a footnote.
		/// </summary>
		private bool isInsideFootnote;
		/// <summary>
		/// Set by the closing tag so that the next checked part, not the closing tag itself, ends
		/// the delay.
		/// </summary>
		private bool isFootnotePassed;
		private bool needDelayForFootnote;

		public FootnotesHandler(StylesManager styleManager)
		{
			isInsideFootnote = false;
			needDelayForFootnote = false;
			isFootnotePassed = false;
			this.styleManager = styleManager;
		}

		public bool NeedDelay
		{
			get { return needDelayForFootnote; }
		}

		public bool Check(List<WriterPart> list)
		{
			// Only the newest part is examined, and false is always returned, so Check never takes
			// a part out of the list; it only updates the delay state.
			WriterPart part = list.Last();
			if (part.TagContent.StartsWith("<footnotereference", StringComparison.Ordinal))
			{
				// Short references change no state here; MoveTags later turns them into a
				// structure tag.
				if (part.GetMetaData("IsShortFootnote") == null)
				{
					if (isInsideFootnote)
					{
						throw new FileTypeSupportException(StringResources.Error_FootnoteInsideOtherFootnote);
					}

					needDelayForFootnote = true;
					isFootnotePassed = false;
					isInsideFootnote = false;
				}
			}
			else
			{
				// The reference branch above catches references first, so this matches only
				// footnote start tags; a start tag with no pending reference is an error.
				if (part.TagContent.StartsWith("<footnote", StringComparison.Ordinal))
				{
					if (!needDelayForFootnote)
					{
						throw new FileTypeSupportException(StringResources.Error_FootnoteNotFound);
					}

					isInsideFootnote = true;
					isFootnotePassed = false;
				}
				else
				{
					if (needDelayForFootnote && isFootnotePassed)
					{
						needDelayForFootnote = false;
					}
				}

				// This runs after the branch above, so the closing tag itself leaves NeedDelay on
				// and the part after it clears it.
				if (part.TagContent == "</footnote>")
				{
					isInsideFootnote = false;
					isFootnotePassed = true;
				}
			}
			return false;
		}


		public void MoveTags(List<WriterPart> list)
		{
			int footnoteReferenceId;
			List<int> footnoteReferenceNumbers = null;
			// Each pass handles the last full reference in the list and removes it, so the loop
			// ends when a scan finds none and footnoteReferenceId stays -1.
			do
			{
				footnoteReferenceId = -1;
				int footnoteReferenceIndex = -1;
				//Поиск footnotereference
				for (int i = 0; i < list.Count; i++)
				{
					if (list[i].TagContent.StartsWith("<footnotereference", StringComparison.Ordinal))
					{		
						//Если это короткая ссылка не в сноске, то возвращаем её как обычный тэг GeneralTag, чтобы откуда она ходила, туда и вернулась
						if (list[i].GetMetaData("IsShortFootnote") == null)
						{
							footnoteReferenceIndex = i;
							// The id is read from just after the tag name. The scan keeps going,
							// so the last reference wins. Ids are added on every pass, so one id
							// can be listed more than once; only membership is used later.
							footnoteReferenceId = StringHelper.ExtractInt(list[i].TagContent, "<footnotereference".Length);

							if (footnoteReferenceNumbers == null)
							{
								footnoteReferenceNumbers = new List<int>();
							}
							footnoteReferenceNumbers.Add(footnoteReferenceId);
						}
						else
						{
							list[i].Type = TypeOutput.StructureTag;
							list[i].TagContent = "<Footnote/>";
						}
					}
				}
				
				//Поиск footnote с таким же id
				if (footnoteReferenceId >= 0)
				{
					// Removing the reference first makes footnoteReferenceIndex the insert point
					// and shifts the body one place left.
					list.RemoveAt(footnoteReferenceIndex);

					int startingIndex = -1;
					//Переносим все нужные теги на место парного закрывающего тэга. Формулировка странная из-за того, что бывают ложные закрывающие сноски (в текстовых полях)
					//и закрывающие тэги для главного абзаца 
					string startTag = "<footnote" + footnoteReferenceId.ToString(CultureInfo.InvariantCulture) + ">";
					// The start tag must match the id exactly, so bodies of other ids are skipped;
					// the first closing tag after it ends the body.
					for (int i = footnoteReferenceIndex; i < list.Count; i++)
					{
						if (list[i].TagContent == startTag)
						{
							startingIndex = i;
							break;
						}
					}

					if (startingIndex == -1)
					{
						throw new FileTypeSupportException(StringResources.Error_FootnoteNotFound);
					}

					int endingIndex = -1;
					for (int i = startingIndex; i < list.Count; i++)
					{
						if (list[i].TagContent == "</footnote>")
						{
							endingIndex = i;
							break;
						}
					}

					int movedTagsNumber = endingIndex - startingIndex + 1;

					//Перемещаем все теги
					for (int i = 0; i < movedTagsNumber; i++)
					{
						// Each step copies the current last body part to the insert point and
						// deletes its old copy, which now sits at endingIndex + 1. Example: insert
						// point 2 and body at 5..7. The first step puts old 7 at 2, the next puts
						// old 6 ahead of it, and the last puts old 5, leaving 5, 6, 7 in order at
						// 2..4.
						list.Insert(footnoteReferenceIndex, list[endingIndex]);
						list.RemoveAt(endingIndex + 1);
					}
				}
			} while (footnoteReferenceId >= 0);

			//Убедимся, что нет левых сносок.
			if (footnoteReferenceNumbers != null)
			{
				// Every footnote start tag left must carry an id that one of the references asked
				// for; otherwise its body has no reference.
				for (int i = 0; i < list.Count - 1; i++)
				{
					if (list[i].TagContent.StartsWith("<footnote", StringComparison.Ordinal))
					{
						footnoteReferenceId = StringHelper.ExtractInt(list[i].TagContent, "<footnote".Length);
						if (footnoteReferenceNumbers.IndexOf(footnoteReferenceId) == -1)
						{
							throw new FileTypeSupportException(StringResources.Error_FootnoteNotFound);
						}
					}
				}
			}

			// footnoteReferenceId now holds the id last read by the check above, so this step runs
			// only when that check saw a footnote start tag with a non-negative id.
			if(footnoteReferenceId >= 0)
			{
				bool hasDefaultFootnoteSeparator = false;
				for(int i = 0; i < list.Count; i++)
				{
					WriterPart item = list[i];
					// Each footnote start tag sets the flag from its own metadata, and only the
					// exact value true turns it on; it stays set past the closing tag until the
					// next start tag.
					if (item.Type == TypeOutput.StructureTag && item.TagContent.StartsWith("<footnote", StringComparison.Ordinal))
					{
						if (item.GetMetaData("HasDefaultFootnoteSeparator") == "true")
						{
							hasDefaultFootnoteSeparator = true;
						}
						else
						{
							hasDefaultFootnoteSeparator = false;
						}
					}
					// After each <?ACE 4?> structure tag under a flagged footnote, the separator
					// text from the footnote options is inserted, and i skips the new part.
					if (item.Type == TypeOutput.StructureTag && item.TagContent == "<?ACE 4?>" && hasDefaultFootnoteSeparator)
					{
						WriterPart part = new WriterPart(TypeOutput.Text, styleManager.FootnoteOptions.SeparatorText);
						list.Insert(i + 1, part);
						i++;
					}
				}
			}
		}
	}
}
