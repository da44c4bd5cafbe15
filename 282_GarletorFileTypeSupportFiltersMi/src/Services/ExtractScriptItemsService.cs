/*
 * Splits a text into runs of left-to-right and right-to-left text for a target language, using the
 * Windows Uniscribe itemizer in usp10.dll. GetScriptsItems itemizes the whole string once, then
 * walks the items and merges neighbours into one run. The merging is done by two recursive Advance
 * methods, which move the item index forward and report the run's end position back through a ref
 * parameter. Trailing whitespace cut from a left-to-right run is held in an instance field and
 * prepended to the next run, linking consecutive loop iterations. Each run is returned as a
 * TextAndState with its text and direction.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
	internal partial class ExtractScriptItemsService
	{
		/// <summary>
		/// Whitespace cut from the end of a left-to-right run, waiting to open the next run;
		/// replaced by an empty builder once used.
		/// </summary>
		private StringBuilder _migrateTrailingSpace;

		public ArrayList GetScriptsItems(string text, Language targetLanguage)
		{
			var result = new ArrayList();

			if (!IsValidLanguage(targetLanguage))
			{
				return result;
			}

			// One slot more than the character count, since each item may cover a single character
			// and the itemizer also writes a closing item whose start position marks the end of
			// the text.
			var items = new ScriptItem[text.Length + 1];
			var itemsCount = 0;
			var scriptControl = new ScriptControl();
			var scriptState = new ScriptState();

			// For bidi target languages the itemizer starts from a right-to-left state.
			if (LanguageCulture.IsBidiLanguage(targetLanguage))
			{
				scriptState.word1 = 1;
			}

			NativeMethods.ScriptItemize(text, text.Length, items.Length, ref scriptControl, ref scriptState, items, ref itemsCount);

			var startIndex = 0;
			// Item numbers run 1..itemsCount and items[i].iCharPos is where item i-1 ends; with
			// items starting at 0, 4 and 9 and the end at 12, i=1 takes characters 0 to 3. An
			// Advance method may raise i past merged items.
			for (var i = 1; i <= itemsCount; i++)
			{
				var currentPositionIndexCache = items[i].iCharPos;
				var currentText = new StringBuilder();
				IncludeTrailingSpaceFromPreviousSelection(currentText);

				var nextText = text.Substring(startIndex, currentPositionIndexCache - startIndex);
				currentText.Append(nextText);

				var itemTemp = i;

				var isRightToLeftText = false;

				// A run starts left-to-right for Hebrew text with special symbols, or when it has
				// no digits counted as right-to-left and its item is either not right-to-left or
				// holds an English quote; otherwise it starts right-to-left.
				if ((IsHebrew(targetLanguage) && HasSpecialSymbols(nextText)) ||
				    (!ContainsRightToLeftNumbers(nextText, targetLanguage) &&
				     (!IsRightToLeft(items, itemTemp) || HasEnglishQuote(nextText))))
				{
					i = AdvanceWithLeftToRightTextSelection(text, currentText, ref currentPositionIndexCache, items, itemsCount, i);
					// Whitespace is carried only when another item follows, so the final run keeps
					// its own.
					if (i < itemsCount)
					{
						MigrateTrailingSpaceToNextSelection(currentText);
					}
				}
				else
				{
					i = AdvanceWithRightToLeftTextSelection(text, currentText, ref currentPositionIndexCache, items, itemsCount, i);
					isRightToLeftText = true;
				}

				var textAndState = new TextAndState(currentText.ToString(), isRightToLeftText);
				result.Add(textAndState);
				startIndex = currentPositionIndexCache;
			}

			return result;
		}

		private static bool IsValidLanguage(Language targetLanguage)
		{
			return LanguageCulture.IsValid(targetLanguage);
		}

		private static bool ContainsRightToLeftNumbers(string nextText, Language targetLanguage)
		{
			if (!nextText.Any(char.IsNumber))
			{
				return false;
			}

			// Digits count as right-to-left only for Arabic ("ar-") and Hebrew target cultures.
			return targetLanguage.CultureInfo.Name.StartsWith("ar-") || IsHebrew(targetLanguage);
		}

		private static bool IsHebrew(Language targetLanguage)
		{
			return targetLanguage.CultureInfo.Name.StartsWith("he-");
		}

		private void IncludeTrailingSpaceFromPreviousSelection(StringBuilder currentText)
		{
			if (_migrateTrailingSpace == null || _migrateTrailingSpace.Length == 0)
			{
				return;
			}

			currentText.Append(_migrateTrailingSpace);
			_migrateTrailingSpace = new StringBuilder();
		}

		private void MigrateTrailingSpaceToNextSelection(StringBuilder currentText)
		{
			var index = currentText.Length - 1;
			var tempText = currentText.ToString();

			// Walks back over trailing whitespace, appending each char to the carried buffer in
			// reverse order, then cuts it; e.g. "abc  " leaves "abc" and carries two spaces.
			while (index >= 0 && char.IsWhiteSpace(tempText[index]))
			{
				if (_migrateTrailingSpace == null)
				{	
					_migrateTrailingSpace = new StringBuilder();
				}
				_migrateTrailingSpace.Append(tempText[index]);
				index--;
			}

			currentText.Remove(index + 1, tempText.Length - index - 1);
		}

		private static int AdvanceWithLeftToRightTextSelection(string fullText,
		                                                          StringBuilder currentText,
		                                                          ref int startIndex,
		                                                          ScriptItem[] items,
		                                                          int itemsCount,
		                                                          int itemIndex)
		{
			var nextItemIndex = itemIndex + 1;
			// Past the last item the index jumps to itemsCount, which ends the caller's loop.
			if (nextItemIndex > itemsCount)
			{
				return itemsCount;
			}

			var nextPositionIndexCache = items[nextItemIndex].iCharPos;

			// A complex-script next item stops the merge so that it starts its own run.
			if (IsComplexScript(items, nextItemIndex))
			{
				return itemIndex;
			}

			var prevChar = new char[1];
			currentText.CopyTo(currentText.Length - 1, prevChar, 0, 1);
			var nextText = fullText.Substring(startIndex, nextPositionIndexCache - startIndex);
			// The merge stops if the run's last char or the next item's text has a char in one of
			// these categories. When the next item is right-to-left, IsEndOfSentence decides
			// instead, and English quotes or special symbols always force the merge.
			var isValidNeutralChar =
				(prevChar[0] + nextText)
					.ToList()
					.Any(c =>
					     char.GetUnicodeCategory(c) == UnicodeCategory.OtherLetter ||
					     char.GetUnicodeCategory(c) == UnicodeCategory.OtherNotAssigned ||
					     char.GetUnicodeCategory(c) == UnicodeCategory.OtherNumber ||
					     char.GetUnicodeCategory(c) == UnicodeCategory.OtherSymbol);

			if (IsRightToLeft(items, nextItemIndex))
			{
				var nextPos = nextPositionIndexCache;
				isValidNeutralChar = IsEndOfSentence(fullText, nextPos);
			}

			if (HasEnglishQuote(nextText) || IsValidLeftToRight(nextText))
			{
				isValidNeutralChar = false;
			}

			if (isValidNeutralChar)
			{
				return itemIndex; // revert
			}

			// Each call consumes at most one item: its text is appended and the end position
			// advanced before recursing.
			currentText.Append(nextText);
			startIndex = nextPositionIndexCache;

			return AdvanceWithLeftToRightTextSelection(fullText, currentText, ref startIndex, items, itemsCount, nextItemIndex);
		}

		private static bool IsEndOfSentence(string fullText, int curPos)
		{
			// Indexes the trimmed text at the next item's start; a position at or past its end
			// counts as end of sentence, otherwise the char there must be an OtherLetter.
			var text = fullText.Trim();

			if (text.Length <= curPos)
			{
				return true;
			}

			var nextChar = text[curPos];
			return char.GetUnicodeCategory(nextChar) == UnicodeCategory.OtherLetter;
		}

		private static int AdvanceWithRightToLeftTextSelection(string fullText,
		                                                          StringBuilder currentText,
		                                                          ref int startIndex,
		                                                          ScriptItem[] items,
		                                                          int itemsCount,
		                                                          int itemIndex)
		{
			var nextItemIndex = itemIndex + 1;
			if (nextItemIndex > itemsCount)
			{
				return itemsCount;
			}

			// A right-to-left run extends only over further right-to-left items whose text has no
			// English quote or special symbols.
			if (!IsRightToLeft(items, nextItemIndex))
			{
				return itemIndex; // revert
			}

			var nextPositionIndexCache = items[nextItemIndex].iCharPos;

			var nextText = fullText.Substring(startIndex, nextPositionIndexCache - startIndex);

			if (IsValidLeftToRight(nextText))
			{
				return itemIndex;
			}

			currentText.Append(nextText);

			startIndex = nextPositionIndexCache;

			return AdvanceWithRightToLeftTextSelection(fullText, currentText, ref startIndex, items, itemsCount, nextItemIndex);
		}

		private static bool IsValidLeftToRight(string nextText)
		{
			return HasEnglishQuote(nextText) || HasSpecialSymbols(nextText);
		}

		/// <summary>
		/// Takes a 1-based item number, so it reads the item before that index, and treats an odd
		/// state word as right-to-left.
		/// </summary>
		private static bool IsRightToLeft(ScriptItem[] items, int curPositionIndexCache)
		{
			var word1 = items[curPositionIndexCache - 1].analysis.state.word1;
			return (word1 & 0x1) == 0x1;
		}

		/// <summary>
		/// Looks up the item's script id, the low 10 bits of its analysis word, in the table built
		/// by ScriptProperties.
		/// </summary>
		private static bool IsComplexScript(ScriptItem[] items, int curPositionIndexCache)
		{
			return ScriptProperties.GetProperties(items[curPositionIndexCache - 1].analysis.eScript).IsScriptComplex;
		}

		internal struct ScriptItem
		{
			internal int iCharPos;
			internal ScriptAnalysis analysis;
		}

		internal struct ScriptAnalysis
		{
			internal ushort word1;
			internal ScriptState state;
			internal int eScript { get { return word1 & 1023; } }
		}

		internal struct ScriptState
		{
			internal ushort word1;
		}

		internal struct ScriptControl
		{
			internal uint dword1;
		}

		internal class ScriptProperties
		{
			private readonly long _mValue;
			private static readonly ScriptProperties[] MScriptProperties;

			private ScriptProperties(long value)
			{
				_mValue = value;
			}

			/// <summary>
			/// Builds the table once per process from the pointer array the native call returns,
			/// reading 64 bits behind each pointer as that script's property flags; GetProperties
			/// indexes it by script id.
			/// </summary>
			static ScriptProperties()
			{
				IntPtr scriptPropertiesPtr;
				int numScript;
				NativeMethods.ScriptGetProperties(out scriptPropertiesPtr, out numScript);

				MScriptProperties = new ScriptProperties[numScript];
				for (var i = 0; i < numScript; i++)
				{
					IntPtr ptr = Marshal.ReadIntPtr(scriptPropertiesPtr, i * IntPtr.Size);
					long iProperty = Marshal.ReadInt64(ptr);
					MScriptProperties[i] = new ScriptProperties(iProperty);
				}
			}

            internal bool IsScriptComplex { get { return ((_mValue >> 17) & 1) > 0; } }

			internal static ScriptProperties GetProperties(int script)
			{
				return MScriptProperties[script];
			}
		}

		internal class TextAndState
		{
			public string Text { get; private set; }
			public bool IsRightToLeftText { get; private set; }

			public TextAndState(string text, bool isRightToLeftT)
			{
				Text = text;
				IsRightToLeftText = isRightToLeftT;
			}
		}

		private static class NativeMethods
		{
			[DllImport("usp10.dll")]
			internal static extern int ScriptItemize(
				[MarshalAs(UnmanagedType.LPWStr)] string pwcInChars,
				int cInChars,
				int cMaxItems,
				ref ScriptControl psControl,
				ref ScriptState psState,
				[In, Out] ScriptItem[] pItems,
				ref int pcItems);

			[DllImport("usp10.dll")]
			internal static extern int ScriptGetProperties(
				out IntPtr ppScriptProperties,
				out int pNumScripts);
		}
	}
}
