using System;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.Subtitles.Writer;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Common.SubView
{
	/// <summary>
	/// SubViewer specific time stamp utils
	/// </summary>
	internal static class SubViewerTimeStampUtils
	{
		/// <summary>
		/// Matches "start,end" so that the two stamps can be split on the comma.
		/// </summary>
		public static readonly Regex TimeStampPairRegex = new Regex(Constants.SubViewerConstants.TimeStampPairRegex);

		public static Tuple<string, string> ExtractTimeStampFromLine(string line)
		{
			var timeStampMatch = TimeStampPairRegex.Match(line);
			if (timeStampMatch.Success)
			{
				var timeStamps = timeStampMatch.Value.Split(',');
				var startTimeStampMetadata = ToMetadata(timeStamps[0]);
				var endTimeStampMetadata = ToMetadata(timeStamps[1]);
				return new Tuple<string, string>(startTimeStampMetadata, endTimeStampMetadata);
			}

			return null;
		}

		public static void WriteStartOfBlockWithReplacedTimeStamp(WriterService writerService, Block block, string startTimeStamp, string endTimeStamp)
		{
			// Write all comment lines, "[xx]" 
			var lineCounter = 0;
			// Leading "[" lines are written through unchanged. A block made only of such lines
			// runs past its end and throws.
			while (block.Lines[lineCounter].StartsWith("[", StringComparison.Ordinal))
			{
				writerService.Write(block.Lines[lineCounter]);
				lineCounter = lineCounter + 1;
			}
			// find nr of fractional digits 
			var timeStampLine = block.Lines[lineCounter];
			// The digit count is measured between the first '.' and the ',' on the original line,
			// e.g. "00:00:01.50,00:00:02.50" gives 2, so the output keeps the file's precision.
			var nrFractionalDigits = timeStampLine.IndexOf(",", StringComparison.InvariantCulture) - timeStampLine.IndexOf(".", StringComparison.InvariantCulture) - 1;

			// Write filtered timestamp  
			startTimeStamp = FromMetadata(startTimeStamp, nrFractionalDigits);
			endTimeStamp = FromMetadata(endTimeStamp, nrFractionalDigits);

			writerService.Write(startTimeStamp + "," + endTimeStamp);
			writerService.WriteLine();
		}

		/// <summary>
		/// Cuts or zero-pads the decimals to nrFractionalDigits, e.g. "00:00:01.500" with 2 gives
		/// "00:00:01.50".
		/// </summary>
		public static string FromMetadata(string stamp, int nrFractionalDigits)
		{
			if (!stamp.Contains("."))              // no decimals - but the original file have them
			{                                     // use nrFractionalDigits to determine nr of 0:s to use 
				stamp = stamp + "." + new string('0', nrFractionalDigits);
			}
			else                                      // the original file has this number of decimals
			{                                       // make sure both "timestamp" and the "timestamp in template" has the same nr decimals
				var decimalPosition = stamp.IndexOf(".", StringComparison.InvariantCulture);
				var nrDecimals = stamp.Length - 1 - decimalPosition;
				if (nrDecimals > nrFractionalDigits)
				{   // cut the number of decimals
					stamp = stamp.Substring(0, stamp.Length - (nrDecimals - nrFractionalDigits));
				}
				else if (nrDecimals < nrFractionalDigits)
				{   // add digits
					stamp = stamp + new string('0', nrFractionalDigits - nrDecimals);
				}
			}

			return PadHoursWithZero(stamp);
		}

		private static string ToMetadata(string stamp)
		{
			return PadDecimalsToThreeDigits(PadHoursWithZero(stamp));
		}

		private static string PadHoursWithZero(string timeStamp)
		{
			return timeStamp[1] == ':' ? ("0" + timeStamp) : timeStamp; // works since we don't support more than 99 hours
		}

		/// <summary>
		/// The metadata always uses three digits for the decimals
		/// </summary>
		/// <returns></returns>
		private static string PadDecimalsToThreeDigits(string timeStamp)
		{
			var periodIndex = timeStamp.IndexOf('.');
			// Pads the decimals up to three, e.g. "00:00:01.5" becomes "00:00:01.500". The
			// expression assumes the stamp has a period.
			return periodIndex >= timeStamp.Length - 3 ? (timeStamp + new string('0', 4 + periodIndex - timeStamp.Length)) : timeStamp;
		}
	}
}
