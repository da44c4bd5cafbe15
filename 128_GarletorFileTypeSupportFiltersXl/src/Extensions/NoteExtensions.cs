/*
 * Converts between XLIFF note priorities and the framework's three severities. Priority 1 maps to
 * High, 2 to 5 to Medium, and any other value to Low. MapToPriority goes the other way and changes
 * the priority only when it is outside the range for the given severity.
 */
namespace Garletor.FileTypeSupport.Filters.Xliff2.Extensions
{
	using Localization.Xliff.OM.Core;
	using NativeApi = Framework.NativeApi;

	internal static class NoteExtensions
	{
		private const int HighPriority = 1;

		/// <summary>
		/// Examples: priority 1 gives High, 3 gives Medium, and 0 or 7 gives Low.
		/// </summary>
		public static NativeApi.Severity GetMappedSeverity(this Note value)
		{
			return value.Priority > HighPriority && value.Priority < 6
				? NativeApi.Severity.Medium
				: value.Priority != HighPriority
					? NativeApi.Severity.Low
					: NativeApi.Severity.High;
		}

		/// <summary>
		/// Each helper checks a single severity, so at most one of them changes the note; for
		/// example, Medium with priority 8 becomes 2, while Medium with priority 4 stays 4.
		/// </summary>
		public static void MapToPriority(this Note value, NativeApi.Severity severity)
		{
			MapToHighPriority(value, severity);
			MapToMediumPriority(value, severity);
			MapToLowPriority(value, severity);
		}

		private static void MapToHighPriority(Note note, NativeApi.Severity severity)
		{
			var severityNeedsHighPriority = severity == NativeApi.Severity.High
														&& note.Priority != HighPriority;

			if (severityNeedsHighPriority)
			{
				note.Priority = HighPriority;
			}
		}

		private static void MapToMediumPriority(Note note, NativeApi.Severity severity)
		{
			var severityNeedsMediumPriority = severity == NativeApi.Severity.Medium
																				&& (note.Priority == HighPriority || note.Priority > 5);
			if (severityNeedsMediumPriority)
			{
				note.Priority = 2;
			}
		}

		private static void MapToLowPriority(Note note, NativeApi.Severity severity)
		{
			var severityNeedsLowPriority = severity == NativeApi.Severity.Low
																		&& note.Priority < 6;
			// Any priority below 6, including 0 or negatives that already read as Low, is set to
			// 6.
			if (severityNeedsLowPriority)
			{
				note.Priority = 6;
			}
		}
	}
}
