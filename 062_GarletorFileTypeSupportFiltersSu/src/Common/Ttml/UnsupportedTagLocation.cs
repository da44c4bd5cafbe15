/*
 * Holds a line index and line offset pair and converts it to and from text of the form "index,
 * offset".
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Subtitles.Constants;
namespace Garletor.FileTypeSupport.Filters.Subtitles.Common.Ttml
{
	public class UnsupportedTagLocation
	{
		private const char CommaChar = ',';

		public UnsupportedTagLocation(int lineIndex, int lineOffset)
		{
			LineOffset = lineOffset;
			LineIndex = lineIndex;
		}

		public int LineIndex { get; set; }
		public int LineOffset { get; set; }

		public bool LocationsAreEqual(UnsupportedTagLocation otherTag)
		{
			return LineIndex == otherTag.LineIndex && LineOffset == otherTag.LineOffset;
		}

		/// <summary>
		/// Returns false with a null result for null or empty text, for fewer than two
		/// comma-separated parts, or for a part that is not an integer. Parts after the second are
		/// ignored, so "3, 7, 9" parses as 3 and 7.
		/// </summary>
		public static bool TryParse(string location, out UnsupportedTagLocation parsedLocation)
		{
			parsedLocation = null;
			if (string.IsNullOrEmpty(location))
			{
				return false;
			}

			var elements = location.Split(CommaChar);
			if (elements.Length < 2)
			{
				return false;
			}

			try
			{
				parsedLocation = new UnsupportedTagLocation(int.Parse(elements[0].Trim(), CultureInfo.InvariantCulture), 
															int.Parse(elements[1].Trim(), CultureInfo.InvariantCulture));
			}
			catch
			{
				parsedLocation = null;
				return false;
			}

			return true;
		}

		public override string ToString()
		{
			// This output round-trips through TryParse, which trims the space after the comma.
			return string.Format("{0}, {1}", LineIndex, LineOffset);
		}
	}
}
