using System;
using System.Linq;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.Subtitles.Constants;
using Garletor.FileTypeSupport.Filters.Subtitles.Writer;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Common.Vtt
{
	/// <summary>
	/// WebVtt specific time stamp utils
	/// </summary>
	internal static class VttTimeStampUtils
	{
		public static readonly Regex TimeStampRegex = new Regex(VttConstants.TimeStampRegex);
		/// <summary>
		/// Group 3 captures whatever follows the end time stamp; groups 1 and 2 are the optional
		/// hour parts of the two stamps, so a successful match always has four groups.
		/// </summary>
		private static readonly Regex CueSettingsRegex = new Regex($"{VttConstants.TimeStampRegex}\\s+-->\\s+{VttConstants.TimeStampRegex}(.*)$");

		/// <summary>
		/// Returns null unless the line holds exactly two time stamps. Both are returned with
		/// hours, so "04.100"-style "00:04.100" becomes "00:00:04.100".
		/// </summary>
		public static Tuple<string, string> ExtractTimeStampFromLine(string line)
		{
			var timeStampMatches = TimeStampRegex.Matches(line);

			if (timeStampMatches.Count != 2)
			{
				return null;
			}

			var startTimeStampMetadata = ToMetadata(timeStampMatches[0].Value);
			var endTimeStampMetadata = ToMetadata(timeStampMatches[1].Value);
			return new Tuple<string, string>(startTimeStampMetadata, endTimeStampMetadata);
		}

		/// <summary>
		/// Lines before the time stamp line, such as a cue identifier, are copied unchanged. The
		/// cue settings of the original line are kept after the new stamps.
		/// </summary>
		public static void WriteStartOfBlockWithReplacedTimeStamp(WriterService writerService, Block block, string startTimeStamp, string endTimeStamp)
		{
			startTimeStamp = FromMetadata(startTimeStamp);
			endTimeStamp = FromMetadata(endTimeStamp);

			int lineCounter = 0;
			var originalCueSettings = GetCueSettingsFromTimeStampLine(block.Lines[0]);
			// A block with no time stamp line runs past the end of block.Lines and throws.
			while (originalCueSettings == null)
			{
				writerService.Write(block.Lines[lineCounter]);
				lineCounter = lineCounter + 1;
				originalCueSettings = GetCueSettingsFromTimeStampLine(block.Lines[lineCounter]);
			}
			writerService.Write(startTimeStamp + " --> " + endTimeStamp + originalCueSettings);
		}

		private static string GetCueSettingsFromTimeStampLine(string line)
		{
			// In WebVtt the cue settings come after the end of the time stamps i.e. "-->     00:04.100    line:63% align:end"
			var cueSettingsMatch = CueSettingsRegex.Match(line);

			// The last match should be the cue settings as it is at the end of the string
			return cueSettingsMatch.Success && cueSettingsMatch.Groups.Count == 4 ? line.Substring(cueSettingsMatch.Groups[3].Index) : null;
		}

		/// <summary>
		/// Turns a metadata stamp back into file form, e.g. "1:02:03" becomes "01:02:03.000".
		/// </summary>
		public static string FromMetadata(string stamp)
		{
			// stamp comes from time stamp metadata which is always with milliseconds
			// If the file does not have milliseconds, Metadata adds them
			if (!stamp.Contains("."))
			{
				stamp = stamp + ".000";
			}

			// Metadata drops leading zeros for hours
			if (stamp[1] == ':')
			{
				stamp = "0" + stamp;
			}

			return stamp;
		}

		private static string ToMetadata(string stamp)
		{
			return PadWithZeroHoursIfNeeded(stamp);
		}

		/// <summary>
		/// Metadata always uses the format HH:mm:ss.fff for time stamps, WebVtt also has the format mm:ss.fff
		/// </summary>
		/// <returns></returns>
		private static string PadWithZeroHoursIfNeeded(string timeStamp)
		{
			// One colon means the mm:ss.fff form, so "02:03.500" becomes "00:02:03.500".
			var colonCount = timeStamp.Count(c => c == ':');

			return colonCount == 1 ? ("00:" + timeStamp) : timeStamp;
		}
	}
}
