using System;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.Subtitles.Writer;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Common.SubRip
{
	/// <summary>
	/// SRT specific time stamp utils
	/// </summary>
	internal static class SubRipTimeStampUtils
	{
		private static readonly Regex SubRipTimeStampRegex = new Regex(Constants.SubRipConstants.TimeStampRegex);

		public static Tuple<string, string> ExtractTimeStampFromLine(string line)
		{
			var timeStampMatches = SubRipTimeStampRegex.Matches(line);

			if (timeStampMatches.Count != 2)
			{
				return null;
			}

			var startTimeStampMetadata = ToMetadata(timeStampMatches[0].Value);
			var endTimeStampMetadata = ToMetadata(timeStampMatches[1].Value);
			return new Tuple<string, string>(startTimeStampMetadata, endTimeStampMetadata);
		}

		public static void WriteStartOfBlockWithReplacedTimeStamp(WriterService writerService, Block block, string startTimeStamp, string endTimeStamp)
		{
			// Line 0 of an SRT block is the cue number and is copied as it is.
			writerService.Write(block.Lines[0]); // for the srt block header(subtitle number)
			startTimeStamp = FromMetadata(startTimeStamp);
			endTimeStamp = FromMetadata(endTimeStamp);

			writerService.Write(startTimeStamp + " --> " + endTimeStamp);
			writerService.WriteLine();
		}

		// Metadata always uses "." as fraction separator
		private static string ToMetadata(string stamp)
		{
			// E.g. "00:00:01,250" becomes "00:00:01.250".
			return stamp.Replace(',', '.');
		}

		private static string FromMetadata(string stamp)
		{
			// stamp comes from time stamp metadata which is always with milliseconds
			// If the file is SRT (milliseconds separated by comma), Metadata has period
			// If the file does not have milliseconds, Metadata adds them
			if (stamp.Contains("."))
			{
				stamp = stamp.Replace('.', ',');
			}
			else
			{
				// Metadata without decimals gets ",000" so the SRT stamp keeps its fixed width.
				stamp = stamp + @",000";
			}

			// Metadata drops leading zeros for hours and writes milliseconds with a period
			if (stamp[1] == ':')
			{
				stamp = "0" + stamp;
			}

			return stamp;
		}
	}
}
