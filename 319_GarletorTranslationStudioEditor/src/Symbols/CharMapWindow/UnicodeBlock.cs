/*
 * Describes named, inclusive code point ranges and holds a fixed table of them used to group a
 * font's characters. GetUnicodeBlockCoverage walks a font's sorted code points and the table
 * together to find the blocks that contain at least one character. GetCharacterMapSubset keeps the
 * map entries that fall inside one block. ToString returns Name, so a block appears in a list by
 * its name.
 */
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Editor.Symbols.CharMapWindow
{
	class UnicodeBlock
	{
		/// <summary>
		/// The coverage scan moves through this table with one forward index, so the entries must
		/// stay in ascending order without overlaps. Code points in the gaps between entries belong
		/// to no block. Two entries share the name "Specials".
		/// </summary>
		private static readonly UnicodeBlock[] All = new[]
		{
			new UnicodeBlock(0x0000, 0x007F, "Basic Latin"),
			new UnicodeBlock(0x0080, 0x00FF, "Latin-1 Supplement"),
			new UnicodeBlock(0x0100, 0x017F, "Latin Extended-A"),
			new UnicodeBlock(0x0180, 0x024F, "Latin Extended-B"),
			new UnicodeBlock(0x0250, 0x02AF, "IPA Extensions"),
			new UnicodeBlock(0x02B0, 0x02FF, "Spacing Modifier Letters"),
			new UnicodeBlock(0x0300, 0x036F, "Combining Diacritical Marks"),
			new UnicodeBlock(0x0370, 0x03FF, "Greek"),
			new UnicodeBlock(0x0400, 0x04FF, "Cyrillic"),
			new UnicodeBlock(0x0530, 0x058F, "Armenian"),
			new UnicodeBlock(0x0590, 0x05FF, "Hebrew"),
			new UnicodeBlock(0x0600, 0x06FF, "Arabic"),
			new UnicodeBlock(0x0700, 0x074F, "Syriac"),
			new UnicodeBlock(0x0780, 0x07BF, "Thaana"),
			new UnicodeBlock(0x0900, 0x097F, "Devanagari"),
			new UnicodeBlock(0x0980, 0x09FF, "Bengali"),
			new UnicodeBlock(0x0A00, 0x0A7F, "Gurmukhi"),
			new UnicodeBlock(0x0A80, 0x0AFF, "Gujarati"),
			new UnicodeBlock(0x0B00, 0x0B7F, "Oriya"),
			new UnicodeBlock(0x0B80, 0x0BFF, "Tamil"),
			new UnicodeBlock(0x0C00, 0x0C7F, "Telugu"),
			new UnicodeBlock(0x0C80, 0x0CFF, "Kannada"),
			new UnicodeBlock(0x0D00, 0x0D7F, "Malayalam"),
			new UnicodeBlock(0x0D80, 0x0DFF, "Sinhala"),
			new UnicodeBlock(0x0E00, 0x0E7F, "Thai"),
			new UnicodeBlock(0x0E80, 0x0EFF, "Lao"),
			new UnicodeBlock(0x0F00, 0x0FFF, "Tibetan"),
			new UnicodeBlock(0x1000, 0x109F, "Myanmar"),
			new UnicodeBlock(0x10A0, 0x10FF, "Georgian"),
			new UnicodeBlock(0x1100, 0x11FF, "Hangul Jamo"),
			new UnicodeBlock(0x1200, 0x137F, "Ethiopic"),
			new UnicodeBlock(0x13A0, 0x13FF, "Cherokee"),
			new UnicodeBlock(0x1400, 0x167F, "Unified Canadian Aboriginal Syllabics"),
			new UnicodeBlock(0x1680, 0x169F, "Ogham"),
			new UnicodeBlock(0x16A0, 0x16FF, "Runic"),
			new UnicodeBlock(0x1780, 0x17FF, "Khmer"),
			new UnicodeBlock(0x1800, 0x18AF, "Mongolian"),
			new UnicodeBlock(0x1E00, 0x1EFF, "Latin Extended Additional"),
			new UnicodeBlock(0x1F00, 0x1FFF, "Greek Extended"),
			new UnicodeBlock(0x2000, 0x206F, "General Punctuation"),
			new UnicodeBlock(0x2070, 0x209F, "Superscripts and Subscripts"),
			new UnicodeBlock(0x20A0, 0x20CF, "Currency Symbols"),
			new UnicodeBlock(0x20D0, 0x20FF, "Combining Marks for Symbols"),
			new UnicodeBlock(0x2100, 0x214F, "Letterlike Symbols"),
			new UnicodeBlock(0x2150, 0x218F, "Number Forms"),
			new UnicodeBlock(0x2190, 0x21FF, "Arrows"),
			new UnicodeBlock(0x2200, 0x22FF, "Mathematical Operators"),
			new UnicodeBlock(0x2300, 0x23FF, "Miscellaneous Technical"),
			new UnicodeBlock(0x2400, 0x243F, "Control Pictures"),
			new UnicodeBlock(0x2440, 0x245F, "Optical Character Recognition"),
			new UnicodeBlock(0x2460, 0x24FF, "Enclosed Alphanumerics"),
			new UnicodeBlock(0x2500, 0x257F, "Box Drawing"),
			new UnicodeBlock(0x2580, 0x259F, "Block Elements"),
			new UnicodeBlock(0x25A0, 0x25FF, "Geometric Shapes"),
			new UnicodeBlock(0x2600, 0x26FF, "Miscellaneous Symbols"),
			new UnicodeBlock(0x2700, 0x27BF, "Dingbats"),
			new UnicodeBlock(0x2800, 0x28FF, "Braille Patterns"),
			new UnicodeBlock(0x2E80, 0x2EFF, "CJK Radicals Supplement"),
			new UnicodeBlock(0x2F00, 0x2FDF, "Kangxi Radicals"),
			new UnicodeBlock(0x2FF0, 0x2FFF, "Ideographic Description Characters"), 
			new UnicodeBlock(0x3000, 0x303F, "CJK Symbols and Punctuation"),
			new UnicodeBlock(0x3040, 0x309F, "Hiragana"),
			new UnicodeBlock(0x30A0, 0x30FF, "Katakana"),
			new UnicodeBlock(0x3100, 0x312F, "Bopomofo"),
			new UnicodeBlock(0x3130, 0x318F, "Hangul Compatibility Jamo"),
			new UnicodeBlock(0x3190, 0x319F, "Kanbun"),
			new UnicodeBlock(0x31A0, 0x31BF, "Bopomofo Extended"),
			new UnicodeBlock(0x3200, 0x32FF, "Enclosed CJK Letters and Months"),
			new UnicodeBlock(0x3300, 0x33FF, "CJK Compatibility"),
			new UnicodeBlock(0x3400, 0x4DB5, "CJK Unified Ideographs Extension A"),
			new UnicodeBlock(0x4E00, 0x9FFF, "CJK Unified Ideographs"),
			new UnicodeBlock(0xA000, 0xA48F, "Yi Syllables"),
			new UnicodeBlock(0xA490, 0xA4CF, "Yi Radicals"),
			new UnicodeBlock(0xAC00, 0xD7A3, "Hangul Syllables"),
			new UnicodeBlock(0xD800, 0xDB7F, "High Surrogates"),
			new UnicodeBlock(0xDB80, 0xDBFF, "High Private Use Surrogates"),
			new UnicodeBlock(0xDC00, 0xDFFF, "Low Surrogates"),
			new UnicodeBlock(0xE000, 0xF8FF, "Private Use"),
			new UnicodeBlock(0xF900, 0xFAFF, "CJK Compatibility Ideographs"),
			new UnicodeBlock(0xFB00, 0xFB4F, "Alphabetic Presentation Forms"),
			new UnicodeBlock(0xFB50, 0xFDFF, "Arabic Presentation Forms-A"),
			new UnicodeBlock(0xFE20, 0xFE2F, "Combining Half Marks"),
			new UnicodeBlock(0xFE30, 0xFE4F, "CJK Compatibility Forms"),
			new UnicodeBlock(0xFE50, 0xFE6F, "Small Form Variants"),
			new UnicodeBlock(0xFE70, 0xFEFE, "Arabic Presentation Forms-B"),
			new UnicodeBlock(0xFEFF, 0xFEFF, "Specials"),
			new UnicodeBlock(0xFF00, 0xFFEF, "Halfwidth and Fullwidth Forms"),
			new UnicodeBlock(0xFFF0, 0xFFFD, "Specials")
		};

		public UnicodeBlock(int from, int to, string name)
		{
			From = from;
			To = to;
			Name = name;
		}

		/// <summary>
		/// Both bounds are inclusive, as the comparisons below use &gt;= and &lt;=.
		/// </summary>
		public int From { get; set; }
		public int To { get; set; }
		public string Name { get; set; }

		public override string ToString()
		{
			return Name;
		}

		public IDictionary<int, ushort> GetCharacterMapSubset(IDictionary<int, ushort> characterMap)
		{
			// A SortedDictionary keeps the subset's keys in ascending order, and the grid reads
			// them by position.
			var subset = new SortedDictionary<int, ushort>();
			foreach (var item in characterMap)
			{
				if (item.Key >= From && item.Key <= To)
				{
					subset.Add(item.Key, item.Value);
				}
			}
			return subset;
		}

		public static List<UnicodeBlock> GetUnicodeBlockCoverage(ICollection<int> characters)
		{
			var foundBlocks = new List<UnicodeBlock>();
			// The input is copied before sorting, so the caller's collection is not reordered.
			// Empty input gives an empty list.
			var sortedChars = new List<int>(characters);
			sortedChars.Sort();

			var index = 0;
			for (var i = 0; i < sortedChars.Count; i++)
			{
				// A code point below the current block lies in a gap or in a block already found,
				// so it is skipped.
				if (sortedChars[i] < All[index].From)
				{
					continue;
				}

				// Each block is added at most once, because a match moves the index on. For
				// example, code points 0x41, 0x42 and 0x100 work like this: 0x41 adds Basic Latin,
				// 0x42 is then below 0x80 and is skipped, and 0x100 is past 0xFF, so it moves on
				// to Latin Extended-A, is checked again and adds that block.
				if (sortedChars[i] >= All[index].From && sortedChars[i] <= All[index].To)
				{
					foundBlocks.Add(All[index]);
					index++;
				}
				else if (sortedChars[i] > All[index].To)
				{
					index++;
					// Check the same code point again against the next block.
					i--;
				}

				// Once the table is used up, any remaining higher code points are ignored.
				if (index > All.Length - 1)
				{
					break;
				}
			}
			// The result is ordered by name rather than by code point.
			foundBlocks.Sort((b1, b2) => b1.Name.CompareTo(b2.Name));
			return foundBlocks;
		}
	}
}
