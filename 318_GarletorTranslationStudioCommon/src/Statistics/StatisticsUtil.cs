using System;
using System.Globalization;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Statistics
{
	/// <summary>
	/// The confirmation levels the statistics and the review update list, in the order a segment goes through them,
	/// and the name shown for each; and how the statistics tables write a count.
	/// </summary>
	public static class StatisticsUtil
	{
		public static readonly ConfirmationLevel[] ConfirmationLevels =
		{
			ConfirmationLevel.Unspecified,
			ConfirmationLevel.Draft,
			ConfirmationLevel.Translated,
			ConfirmationLevel.RejectedTranslation,
			ConfirmationLevel.ApprovedTranslation,
			ConfirmationLevel.RejectedSignOff,
			ConfirmationLevel.ApprovedSignOff
		};

		public static string GetConfirmationLevelName(ConfirmationLevel level)
		{
			switch (level)
			{
				case ConfirmationLevel.Unspecified:
					return StringResources.ConfirmationLevel_Unspecified;
				case ConfirmationLevel.Draft:
					return StringResources.ConfirmationLevel_Draft;
				case ConfirmationLevel.Translated:
					return StringResources.ConfirmationLevel_Translated;
				case ConfirmationLevel.RejectedTranslation:
					return StringResources.ConfirmationLevel_RejectedTranslation;
				case ConfirmationLevel.ApprovedTranslation:
					return StringResources.ConfirmationLevel_ApprovedTranslation;
				case ConfirmationLevel.RejectedSignOff:
					return StringResources.ConfirmationLevel_RejectedSignOff;
				case ConfirmationLevel.ApprovedSignOff:
					return StringResources.ConfirmationLevel_ApprovedSignOff;
				default:
					throw new ArgumentOutOfRangeException(nameof(level), level, null);
			}
		}

		/// <summary>
		/// A statistics table's count in the unit shown (none: 0), as a number, a percentage of the total or both.
		/// </summary>
		public static string FormatCount(ICountData count, ICountData total, DisplayUnit displayUnit, DisplayFormat displayFormat)
		{
			var value = CountIn(count, displayUnit);
			var all = CountIn(total, displayUnit);
			var number = value.ToString("N0", CultureInfo.CurrentCulture);
			var percentage = (all == 0 ? 0.0 : (double)value / all).ToString("P1", CultureInfo.CurrentCulture);
			switch (displayFormat)
			{
				case DisplayFormat.ShowNumber:
					return number;
				case DisplayFormat.ShowPercentage:
					return percentage;
				default:
					return number + " (" + percentage + ")";
			}
		}

		private static int CountIn(ICountData count, DisplayUnit displayUnit)
		{
			if (count == null)
			{
				return 0;
			}
			return displayUnit == DisplayUnit.Characters ? count.Characters : displayUnit == DisplayUnit.Segments ? count.Segments : count.Words;
		}

		/// <summary>
		/// The icon shown for the level (the confirm actions show the level a confirmation sets).
		/// </summary>
		public static System.Drawing.Icon GetConfirmationLevelIcon(ConfirmationLevel level)
		{
			switch (level)
			{
				case ConfirmationLevel.Unspecified:
					return ImageResources.ConfirmationLevel_Unspecified;
				case ConfirmationLevel.Draft:
					return ImageResources.ConfirmationLevel_Draft;
				case ConfirmationLevel.Translated:
					return ImageResources.ConfirmationLevel_Translated;
				case ConfirmationLevel.RejectedTranslation:
					return ImageResources.ConfirmationLevel_RejectedTranslation;
				case ConfirmationLevel.ApprovedTranslation:
					return ImageResources.ConfirmationLevel_ApprovedTranslation;
				case ConfirmationLevel.RejectedSignOff:
					return ImageResources.ConfirmationLevel_RejectedSignOff;
				case ConfirmationLevel.ApprovedSignOff:
					return ImageResources.ConfirmationLevel_ApprovedSignOff;
				default:
					throw new ArgumentOutOfRangeException(nameof(level), level, null);
			}
		}
	}
}
