/*
 * Converts TTML time expressions into hour, minute, second and millisecond parts and into the
 * "HH:MM:SS.fff" metadata string. ConvertToTimeElements tries a wallclock(...) expression first,
 * then a clock time, then an offset time with an optional unit, and returns all zeros when none
 * matches. Frame, sub-frame and tick values are turned into seconds with the rates stored by
 * Setup, then split again by ConvertSecondsTo. Setup has to run before an offset time is
 * converted, because MultiplyOperand stays null until then and the frame rates stay zero.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Common.Ttml
{
	public class TtmlTimeStampsUtils
	{
		public const string Date = @"(?<date>\d+-\d+-\d+)";
		public const string WallTime = @"((?<hours>\d+):(?<minutes>\d+)(:(?<seconds>\d+)(\.(?<milliseconds>\d+))?)?)";
		public static readonly string DateTime = @"((?<date>\d+-\d+-\d+)T((?<hours>\d+):(?<minutes>\d+)(:(?<seconds>\d+)(\.(?<milliseconds>\d+))?)?))";

		public static readonly Regex WallTimeStampRegex = new Regex(WallTime);
		/// <summary>
		/// After the seconds comes either a fraction of a second or a frame count with optional
		/// sub-frames, never both, so a frame match always leaves the milliseconds group empty.
		/// </summary>
		public static readonly Regex ClockTimeStampRegex = new Regex(@"(?<hours>\d+):(?<minutes>\d+):(?<seconds>\d+)(\.(?<milliseconds>\d+)|\:(?<frames>\d+)(\.(?<subFrames>\d+))?)?");
		/// <summary>
		/// The pattern is unanchored, so the first number in the text is used. The "ms?"
		/// alternative is greedy, so "10ms" reads as milliseconds and not minutes.
		/// </summary>
		public static readonly Regex OffsetTimeStampRegex = new Regex(@"(?<timeCount>\d+(\.\d+)?) ?(?<metric>(h|ms?|s|f|t))?");
		public static readonly Regex WallclockTimeStampRegex = new Regex(@"wallclock\((\s+)?(" + DateTime + @"|(" + WallTime + @")|(?<date>\d+-\d+-\d+))(\s+)?\)");

		public double SubFrameRate { get; set; }
		public double FrameRate { get; set; }
		public double FrameMultiplier { get; set; }
		public double TickRate { get; set; }

		public Dictionary<string, double> MultiplyOperand { get; set; }

		public void Setup(int subFrameRate, int frameRate, int frameMultiplier, int tickRate)
		{
			SubFrameRate = subFrameRate;
			FrameRate = frameRate;
			FrameMultiplier = frameMultiplier;
			TickRate = tickRate;
			// These are seconds per unit for offset times. "f" has no entry, so frame offsets take
			// the frame path in GetTimeElementsFromOffsetTime. The tick entry is computed here, so
			// changing TickRate later has no effect until Setup runs again.
			MultiplyOperand = new Dictionary<string, double>
			{
				{"h", 3600},
				{"m",60 },
				{"s", 1 },
				{"ms", 0.001 },
				{"t", 1.0/TickRate }
			};
		}

		public TimeElements ConvertToTimeElements(string timeStamp)
		{
			var clockMatch = WallclockTimeStampRegex.Match(timeStamp);
			if (clockMatch.Success)
			{
				// This re-matches the wallclock text for its clock part only. The date is dropped,
				// and a date-only expression yields zero for every part.
				var wallTimeMatch = WallTimeStampRegex.Match(clockMatch.Value);
				GetValuesFromGroups(wallTimeMatch, out int hours, out int minutes, out int seconds, out double milliseconds, out int frames, out int subFrames);
				return new TimeElements(hours, minutes, seconds, milliseconds);
			}

			var timeMatch = ClockTimeStampRegex.Match(timeStamp);
			if (timeMatch.Success)
			{
				if (!timeMatch.Groups["frames"].Success)
				{
					GetValuesFromGroups(timeMatch, out int hours, out int minutes, out int seconds, out double milliseconds, out int frames, out int subFrames);
					return new TimeElements(hours, minutes, seconds, milliseconds);
				}

				// Example: with FrameRate 30, FrameMultiplier 1 and SubFrameRate 1, "00:00:02:15"
				// gives 15/30 = 0.5 s, so the result is 2 s 500 ms.
				GetValuesFromGroups(timeMatch, out int hoursFromFrames, out int minutesFromFrames, out int secondsFromFrames, out double millisecondsFromFrames, out int frameCount, out int subFrameCount);
				return GetTimeElementsFromFrames(hoursFromFrames, minutesFromFrames, secondsFromFrames, millisecondsFromFrames, frameCount, subFrameCount);
			}

			var offsetTimeMatch = OffsetTimeStampRegex.Match(timeStamp);
			// Text with no digits, including an empty string, gives 00:00:00.000.
			return offsetTimeMatch.Success ? GetTimeElementsFromOffsetTime(offsetTimeMatch) : new TimeElements(0, 0, 0, 0);
		}

		public string ConvertToPluginFormat(string timeStamp)
		{
			var tts = ConvertToTimeElements(timeStamp);
			// Example: "1.5h" is 5400 s, which becomes "01:30:00.000".
			return tts.ToMetadata();
		}

		/// <summary>
		/// Any matched frames and sub-frames are read but then ignored here.
		/// </summary>
		public TimeElements GetTimeElementsFromGroups(Match timeMatch)
		{
			GetValuesFromGroups(timeMatch, out int hours, out int minutes, out int seconds, out double milliseconds, out int frames, out int subFrames);
			return new TimeElements(hours, minutes, seconds, milliseconds);
		}

		/// <summary>
		/// Groups that are absent parse as zero because TryParse fails on an empty string.
		/// Milliseconds are read as a fraction of a second, so ".5" gives 500.
		/// </summary>
		public void GetValuesFromGroups(Match timeMatch, out int hours, out int minutes, out int seconds, out double milliseconds, out int frames, out int subFrames)
		{
			int.TryParse(timeMatch.Groups["hours"].Value, out hours);
			int.TryParse(timeMatch.Groups["minutes"].Value, out minutes);
			int.TryParse(timeMatch.Groups["seconds"].Value, out seconds);
			double.TryParse("0." + timeMatch.Groups["milliseconds"].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out milliseconds);
			// The result is rounded to three decimals, so the digits "1234" give 123.4 ms.
			milliseconds = Math.Round(milliseconds * 1000, 3);
			int.TryParse(timeMatch.Groups["frames"].Value, out frames);
			int.TryParse(timeMatch.Groups["subFrames"].Value, out subFrames);
		}

		private TimeElements GetTimeElementsFromFrames(int hours, int minutes, int seconds, double milliseconds, int frames, int subFrames)
		{
			// Sub-frames are turned into frames through SubFrameRate and added to the scaled frame
			// count, and the sum is then divided by FrameRate.
			var timeInSeconds = (frames * FrameMultiplier + subFrames / SubFrameRate) / FrameRate;
			var fullTimeInSeconds = timeInSeconds + seconds + 3600 * hours + 60 * minutes + milliseconds / 1000;
			ConvertSecondsTo(fullTimeInSeconds, out hours, out minutes, out seconds, out milliseconds);

			return new TimeElements(hours, minutes, seconds, milliseconds);
		}

		private TimeElements GetTimeElementsFromOffsetTime(Match offsetTimeMatch)
		{
			// A bare number without a unit counts as seconds.
			var metric = offsetTimeMatch.Groups["metric"].Success ? offsetTimeMatch.Groups["metric"].Value : "s";
			if (MultiplyOperand.ContainsKey(metric))
			{
				return ConvertOffsetTimeToTimeElements(offsetTimeMatch, MultiplyOperand[metric]);
			}

			// the only remaining value in the match related to offset time is the time count
			// in case it is a string, then it will be separated like [frames].[subframes] (e.g. 10.1)
			var timeCount = offsetTimeMatch.Groups["timeCount"].Value;
			// Example: with FrameRate 30, FrameMultiplier 1 and SubFrameRate 2, "14.2f" gives (14
			// + 2/2) / 30 = 0.5 s.
			var list = timeCount.Split('.');
			var subFrameCount = list.Length == 2 ? int.Parse(list[1], CultureInfo.InvariantCulture) : 0;

			return GetTimeElementsFromFrames(0, 0, 0, 0, int.Parse(list[0], CultureInfo.InvariantCulture), subFrameCount);
		}

		public TimeElements ConvertOffsetTimeToTimeElements(Match offsetTimeMatch, double multiplyOperand)
		{
			// Parsing uses the invariant culture, so "1.5" reads the same under any locale.
			// Example: "90m" gives 90 × 60 = 5400 s.
			var timeCountInSeconds = double.Parse(offsetTimeMatch.Groups["timeCount"].Value, CultureInfo.InvariantCulture) * multiplyOperand;

			ConvertSecondsTo(timeCountInSeconds, out var hours, out var minutes, out var seconds, out var milliseconds);

			return new TimeElements(hours, minutes, seconds, milliseconds);
		}

		/// <summary>
		/// Minutes are folded into hours, so 5400 s gives 1 h 30 min. Milliseconds are truncated,
		/// not rounded.
		/// </summary>
		public void ConvertSecondsTo(double timeInSeconds, out int hours, out int minutes, out int seconds, out double milliseconds)
		{
			hours = 0;
			minutes = (int)(timeInSeconds / 60);
			timeInSeconds = timeInSeconds % 60;
			// Days are not split off, so 90000 s gives 25 hours and 0 minutes.
			if (minutes >= 60)
			{
				hours = hours + minutes / 60;
				minutes = minutes % 60;
			}
			var truncateSeconds = (int)Math.Truncate(timeInSeconds);
			milliseconds = (int)((timeInSeconds - truncateSeconds) * 1000);
			seconds = truncateSeconds;
		}
	}

	/// <summary>
	/// This is a plain holder with no validation, so a caller can set minutes above 59.
	/// </summary>
	public class TimeElements
	{
		public TimeElements(int hours, int minutes, int seconds, double milliseconds)
		{
			Hours = hours;
			Minutes = minutes;
			Seconds = seconds;
			Milliseconds = milliseconds;
		}

		public int Hours
		{
			get;
			set;
		}

		public int Minutes
		{
			get;
			set;
		}

		public int Seconds
		{
			get;
			set;
		}

		public double Milliseconds
		{
			get;
			set;
		}

		public double ToSeconds()
		{
			// This is the inverse of ConvertSecondsTo, except for the millisecond truncation done
			// there.
			return Hours * 3600 + Minutes * 60 + Seconds + Milliseconds / 1000;
		}

		public string ToMetadata()
		{
			// Fields shorter than two digits are zero-padded. Whole milliseconds are padded to
			// three digits, e.g. 5 becomes "005" and 123.9 becomes "123".
			return DivisionToString(Hours) + ":" + DivisionToString(Minutes) + ":" +
				   DivisionToString(Seconds) + "." + TransformMilliseconds(((int)Milliseconds).ToString(CultureInfo.InvariantCulture));
		}

		private static string DivisionToString(int divisionOfTime)
		{
			var elementToString = divisionOfTime.ToString(CultureInfo.InvariantCulture);
			// Only one-digit values are padded, so 100 hours stays "100".
			return elementToString.Length == 1 ? "0" + elementToString : elementToString;
		}

		private static string TransformMilliseconds(string milliseconds)
		{
			// Longer values keep their first three digits, so "1234" becomes "123".
			if (milliseconds.Length > 3)
			{
				return milliseconds.Substring(0, 3);
			}
			while (milliseconds.Length < 3)
			{
				milliseconds = "0" + milliseconds;
			}
			return milliseconds;
		}
	}
}
