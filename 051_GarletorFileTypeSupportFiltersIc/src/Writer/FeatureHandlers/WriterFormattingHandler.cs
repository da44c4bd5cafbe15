/*
 * Keeps per-level stacks of the formatting state used while writing: whether formatting is open,
 * the formatting descriptions and the active condition names. OpenGeneralLevel pushes one entry
 * onto each stack and CloseGeneralLevel pops them. Every property and method that reads the
 * current level needs at least one open level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.Icml.Auxiliary;
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;
using Garletor.FileTypeSupport.Filters.Icml.DynamicParser;

namespace Garletor.FileTypeSupport.Filters.Icml.Writer.FeatureHandlers
{
	internal sealed class WriterFormattingHandler
	{
		private readonly List<bool> isFormattingOpenedList;
		private int paragraphLevel;

		/// <summary>
		/// One formatting list per open level; the last list is the current level, which
		/// RemoveLastFormatting relies on.
		/// </summary>
		private readonly List<List<FormattingDescription>> formatingList;
		readonly List<List<string>> currentConditions;

		public WriterFormattingHandler()
		{
			paragraphLevel = 0;
			isFormattingOpenedList = new List<bool>();
			formatingList = new List<List<FormattingDescription>>();
			currentConditions = new List<List<string>>();
		}

		public bool IsFormattingOpened
		{
			get { return isFormattingOpenedList[paragraphLevel - 1]; }
			set { isFormattingOpenedList[paragraphLevel - 1] = value; }
		}

		public String CurrentConditionsString
		{
			get
			{
				if (CurrentConditions.Count == 0)
				{
					return null;
				}
				else
				{
					StringBuilder stringBuilder = new StringBuilder();
					foreach (string currentCondition in CurrentConditions)
					{
						stringBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0} ", currentCondition);
					}
					// Names are joined with a trailing space that is then cut off, so A and B give
					// "A B"; with no conditions the result is null, not an empty string.
					return stringBuilder.ToString(0, stringBuilder.Length - 1);
				}
			}
		}

		public List<FormattingDescription> CurrentParagraphFormatting
		{
			get { return formatingList[paragraphLevel - 1]; }
		}

		private List<String> CurrentConditions
		{
			get { return currentConditions[paragraphLevel - 1]; }
		}

		public void AddCondition(WriterPart part)
		{
			string cntFullName = part.GetMetaData("CntFullName");
			CurrentConditions.Add(cntFullName);
		}

		public void RemoveLastCondition()
		{
			// Conditions work as a stack: the condition added last is removed.
			CurrentConditions.RemoveLast();
		}

		public void RemoveLastFormatting()
		{
			if (formatingList.Count > 0)
			{
				formatingList.Last().RemoveLast();
			}
		}

		public void AddFormatting(FormattingDescription formattingDescription)
		{
			formatingList[paragraphLevel - 1].Add(formattingDescription);
		}


		public void OpenGeneralLevel()
		{
			paragraphLevel++;
			isFormattingOpenedList.Add(false);
			formatingList.Add(new List<FormattingDescription>());
            currentConditions.Add(new List<string>());
        }

		public void LevelReset()
		{
			// Resets only the formatting state of the current level; its conditions are kept.
			isFormattingOpenedList[paragraphLevel - 1] = false;
			formatingList[paragraphLevel - 1].Clear();
		}

		public void CloseGeneralLevel()
		{
			paragraphLevel--;
			isFormattingOpenedList.RemoveLast();
			formatingList.RemoveLast();
			currentConditions.RemoveLast();
		}
	}
}
