/*
 * Moves note bodies in a list of writer parts to the place of the reference that names them. Check
 * watches each new part. A note reference turns NeedDelay on, and it goes off on the first part
 * after a closing note tag, so the body is complete before MoveTags runs. MoveTags then handles
 * references from last to first and rejects note start tags whose id no reference asked for.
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
	internal sealed class NotesHandler : IWriterFeatureHandler
	{
		private bool isNotePassed;
		private bool needDelayForNote;

		public NotesHandler()
		{
			needDelayForNote = false;
			isNotePassed = false;
		}

		public bool NeedDelay
		{
			get { return needDelayForNote; }
		}

		public bool Check(List<WriterPart> list)
		{
			WriterPart part = list.Last();
			// Reference tags are tested first because they also start with <note.
			if (part.TagContent.StartsWith("<notereference", StringComparison.Ordinal))
			{
				needDelayForNote = true;
				isNotePassed = false;
			}
			else
			{
				// A note start tag with no pending reference is an error.
				if (part.TagContent.StartsWith("<note", StringComparison.Ordinal))
				{
					if (!needDelayForNote)
					{
						throw new FileTypeSupportException(StringResources.Error_NoteNotFound);
					}

					isNotePassed = false;
				}
				else
				{
					if (needDelayForNote && isNotePassed)
					{
						needDelayForNote = false;
					}
				}

				// Checked after the branch above, so the closing tag leaves NeedDelay on and the
				// next part clears it.
				if (part.TagContent == "</note>")
				{
					isNotePassed = true;
				}
			}


			// Always false: Check never takes a part out of the list.
			return false;
		}


		public void MoveTags(List<WriterPart> list)
		{
			int noteReferenceId;
			List<int> noteReferenceNumbers = null;
			do
			{
				noteReferenceId = -1;
				int noteReferenceIndex = -1;
				//Поиск Notereference
				for (int i = 0; i < list.Count; i++)
				{
					if (list[i].TagContent.StartsWith("<notereference", StringComparison.Ordinal))
					{
						noteReferenceIndex = i;
						// The scan runs to the end, so the last reference is handled in this pass;
						// its id is also recorded for the final check.
						noteReferenceId = StringHelper.ExtractInt(list[i].TagContent, "<notereference".Length);

						if (noteReferenceNumbers == null)
						{
							noteReferenceNumbers = new List<int>();
						}
						noteReferenceNumbers.Add(noteReferenceId);
					}
				}

				//Поиск Note с таким же id
				if (noteReferenceId >= 0)
				{
					list.RemoveAt(noteReferenceIndex);

					int startingIndex = -1;
					//Переносим все нужные теги на место парного закрывающего тэга. Формулировка странная из-за того, что бывают ложные закрывающие сноски (в текстовых полях)
					//и закрывающие тэги для главного абзаца 
					string startTag = "<note" + noteReferenceId.ToString(CultureInfo.InvariantCulture);
					for (int i = noteReferenceIndex; i < list.Count; i++)
					{
						// The prefix alone would let <note1 match <note12, so the number after the
						// tag name must equal the id too. The search starts where the removed
						// reference stood.
						if (list[i].TagContent.StartsWith(startTag, StringComparison.Ordinal)
							&& StringHelper.ExtractInt(list[i].TagContent, "<note".Length) == noteReferenceId)
						{
							startingIndex = i;
							break;
						}
					}

					if (startingIndex == -1)
					{
						throw new FileTypeSupportException(StringResources.Error_NoteNotFound);
					}

					int endingIndex = -1;
					for (int i = startingIndex; i < list.Count; i++)
					{
						if (list[i].TagContent == "</note>")
						{
							endingIndex = i;
							break;
						}
					}

					if (endingIndex == -1)
					{
						throw new FileTypeSupportException(StringResources.Error_NoteNotFound);
					}

					int movedTagsNumber = endingIndex - startingIndex + 1;

					//Перемещаем все теги
					for (int i = 0; i < movedTagsNumber; i++)
					{
						// Each step moves the current last body part to the insert point, which
						// keeps the body in order; the old copy has shifted to endingIndex + 1.
						list.Insert(noteReferenceIndex, list[endingIndex]);
						list.RemoveAt(endingIndex + 1);
					}
				}
			} while (noteReferenceId >= 0);

			if (noteReferenceNumbers != null)
			{
				// All references are gone by now, so any tag starting with <note is a note start,
				// and its id must be one of the recorded reference ids.
				for (int i = 0; i < list.Count - 1; i++)
				{
					if (list[i].TagContent.StartsWith("<note", StringComparison.Ordinal))
					{
						noteReferenceId = StringHelper.ExtractInt(list[i].TagContent, "<note".Length);
						if (noteReferenceNumbers.IndexOf(noteReferenceId) == -1)
						{
							throw new FileTypeSupportException(StringResources.Error_NoteNotFound);
						}
					}
				}
			}
		}
	}
}
