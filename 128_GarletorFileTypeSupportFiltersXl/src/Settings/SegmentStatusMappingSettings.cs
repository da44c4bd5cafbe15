using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Settings
{
	/// <summary>
	/// How the state of a segment maps to its confirmation level when a file is opened, and back
	/// when it is saved, and which levels lock their segments on opening.
	/// </summary>
	public class SegmentStatusMappingSettings : FileTypeSettingsBase
	{
		public const string SettingOpeningStatusMapping = "OpeningStatusMapping";
		public const string SettingSavingStatusMapping = "SavingStatusMapping";
		public const string SettingStatusLocking = "StatusLocking";

		public SegmentStatusMappingSettings()
		{
			ResetToDefaults();
		}

		/// <summary>
		/// The confirmation level each state gives its segment on opening; it has every state.
		/// </summary>
		public Dictionary<TranslationState, ConfirmationLevel> OpeningStatusMapping { get; set; }

		/// <summary>
		/// The state each confirmation level is saved as; it has every level.
		/// </summary>
		public Dictionary<ConfirmationLevel, TranslationState> SavingStatusMapping { get; set; }

		/// <summary>
		/// The confirmation levels whose segments are locked when the file is opened.
		/// </summary>
		public List<ConfirmationLevel> StatusLocking { get; set; }

		public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
		{
			var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
			OpeningStatusMapping = Complete(GetSettingFromSettingsGroup(group, SettingOpeningStatusMapping, DefaultOpeningStatusMapping()), DefaultOpeningStatusMapping());
			SavingStatusMapping = Complete(GetSettingFromSettingsGroup(group, SettingSavingStatusMapping, DefaultSavingStatusMapping()), DefaultSavingStatusMapping());
			StatusLocking = GetSettingFromSettingsGroup(group, SettingStatusLocking, new List<ConfirmationLevel>());
		}

		public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
		{
			var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
			SaveInGroup(group, SettingOpeningStatusMapping, OpeningStatusMapping);
			SaveInGroup(group, SettingSavingStatusMapping, SavingStatusMapping);
			SaveInGroup(group, SettingStatusLocking, StatusLocking);
		}

		public override void ResetToDefaults()
		{
			OpeningStatusMapping = DefaultOpeningStatusMapping();
			SavingStatusMapping = DefaultSavingStatusMapping();
			StatusLocking = new List<ConfirmationLevel>();
		}

		/// <summary>
		/// A mapping saved before a state or level existed gets the default for what it lacks.
		/// </summary>
		private static Dictionary<TKey, TValue> Complete<TKey, TValue>(Dictionary<TKey, TValue> mapping, Dictionary<TKey, TValue> defaults)
		{
			foreach (var entry in defaults)
			{
				if (!mapping.ContainsKey(entry.Key))
				{
					mapping.Add(entry.Key, entry.Value);
				}
			}

			return mapping;
		}

		private static Dictionary<TranslationState, ConfirmationLevel> DefaultOpeningStatusMapping()
		{
			return new Dictionary<TranslationState, ConfirmationLevel>
			{
				{ TranslationState.Initial, ConfirmationLevel.Unspecified },
				{ TranslationState.Translated, ConfirmationLevel.Translated },
				{ TranslationState.Reviewed, ConfirmationLevel.ApprovedTranslation },
				{ TranslationState.Final, ConfirmationLevel.ApprovedSignOff },
				{ TranslationState.NeedsReview, ConfirmationLevel.Translated },
				{ TranslationState.ReviewRejectedChanges, ConfirmationLevel.RejectedTranslation }
			};
		}

		private static Dictionary<ConfirmationLevel, TranslationState> DefaultSavingStatusMapping()
		{
			return new Dictionary<ConfirmationLevel, TranslationState>
			{
				{ ConfirmationLevel.Unspecified, TranslationState.Initial },
				{ ConfirmationLevel.Draft, TranslationState.Initial },
				{ ConfirmationLevel.Translated, TranslationState.Translated },
				{ ConfirmationLevel.RejectedTranslation, TranslationState.Translated },
				{ ConfirmationLevel.ApprovedTranslation, TranslationState.Reviewed },
				{ ConfirmationLevel.RejectedSignOff, TranslationState.Reviewed },
				{ ConfirmationLevel.ApprovedSignOff, TranslationState.Final }
			};
		}
	}
}
