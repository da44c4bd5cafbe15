using System;
using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.Common.Statistics
{
	/// <summary>
	/// The confirmation levels the statistics and the review update list, in the order a segment goes through them,
	/// and the name shown for each.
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
