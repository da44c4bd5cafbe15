/*
 * Stores the AnyAutoSuggest preferences as user settings through the inherited GetPreference and
 * SetPreference calls, each value under its own string key. Every getter returns the stored value,
 * or the matching default when nothing is stored. Every setter first compares with the getter's
 * current result and writes and raises a change event only when the value differs. The settings
 * page reads these properties to fill its control, writes them back on save and takes the Default
 * properties for its reset; Translator reads the created-by-users list when classifying matches.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.AnyAutoSuggest.Preferences
{
	internal class AnyAutoSuggestPreferences : IntellisensePreferences, IAnyAutoSuggestPreferences, IIntellisensePreference
	{
		/// <summary>
		/// Stored values are found by these key strings. Renaming a key makes its getter fall back
		/// to the default for users whose value was stored under the old string.
		/// </summary>
		public const string ID = "AnyAutoSuggestPreferences";
		public const string AnyAutoSuggestPreference_Enabled = "AnyAutoSuggest-Enabled";
		public const string AnyAutoSuggestPreference_Priority = "AnyAutoSuggest-Priority";
		// MtCreatedByUsers preference id has been left as AnyAutoSuggest_MtCreatedByUsers for backwards compatibility.
		public const string AnyAutoSuggestPreference_MachineTranslationCreatedByUsers = "AnyAutoSuggest_MtCreatedByUsers";
		public const string AnyAutoSuggestPreference_ChunkInfoTag = "AnyAutoSuggest_ChunkInfoTag";
		public const string AnyAutoSuggestPreference_EnableExactTranslationMemoryMatch = "AnyAutoSuggest_EnableExactTmMatch";
		public const string AnyAutoSuggestPreference_EnableFuzzyTranslationMemoryMatch = "AnyAutoSuggest_EnableFuzzyTmMatch";
		public const string AnyAutoSuggestPreference_EnableMachineTranslation = "AnyAutoSuggest_EnableMachineTranslation";
		public const string AnyAutoSuggestPreference_EnableConcordanceMatch = "AnyAutoSuggest_EnableConcordanceMatch";
		public const string AnyAutoSuggestPreference_MinTokenCount = "AnyAutoSuggest_MinTokenCount";
		public const string AnyAutoSuggestPreference_MinPrefixLength = "AnyAutoSuggest_MinPrefixLength";

		public const bool EnableDefault = true;
		/// <summary>
		/// Priority falls back to 11 both when nothing is stored and after ResetToDefaults.
		/// </summary>
		public const int PriorityDefault = 11;

		private readonly IUserSettingsService _settingsService;

		public AnyAutoSuggestPreferences(IUserSettingsService settingsService) : base(settingsService)
		{
			_settingsService = settingsService;
		}

		/// <summary>
		/// The default for the MT users created by preference setting.
		/// </summary>
		public string DefaultMachineTranslationCreatedByUsers => "MT!";

		/// <summary>
		/// These Default values serve as getter fallbacks and also feed the settings page's reset.
		/// Changing one changes both what users with no stored value see and what a reset puts
		/// back.
		/// </summary>
		public string DefaultChunkInfoTag => "mt:chunk";

		public bool DefaultEnableExactTranslationMemoryMatch => true;

		public bool DefaultEnableFuzzyTranslationMemoryMatch => false;

		public bool DefaultEnableMachineTranslation => true;

		public bool DefaultEnableConcordanceMatch => false;

		public int DefaultMinTokenCount => 1;

		public int DefaultMinPrefixLength => 3;

		public override string Id => ID;

		/// <summary>
		/// Only Enabled and Priority are reset here. The other values are reset on the page's
		/// control from the Default properties and stored only when the page saves.
		/// </summary>
		public void ResetToDefaults()
		{
			Enabled = true;
			Priority = PriorityDefault;
		}

		public bool Enabled
		{
			get => GetPreference(AnyAutoSuggestPreference_Enabled, true);
            set
			{
				// Because the setter compares with the current value, setting an equal value
				// neither writes nor raises the event. The event carries this object's Id, not the
				// key that changed.
				if (Enabled != value)
				{
					SetPreference(AnyAutoSuggestPreference_Enabled, value);
					OnPreferenceChanged(new IntellisensePreferenceChangeEventArgs(Id));
				}
			}
		}

		public int Priority
		{
			get => GetPreference(AnyAutoSuggestPreference_Priority, PriorityDefault);
            set
			{
				if (Priority != value)
				{
					SetPreference(AnyAutoSuggestPreference_Priority, value);
					OnPreferenceChanged(new IntellisensePreferenceChangeEventArgs(Id));
				}
			}
		}

		public string MachineTranslationCreatedByUsers
		{
			// When nothing is stored, the getter returns the default, and the setter compares
			// against that same value. Setting a value equal to the default on a fresh profile
			// therefore stores nothing.
			get => GetPreference(AnyAutoSuggestPreference_MachineTranslationCreatedByUsers, DefaultMachineTranslationCreatedByUsers);
            set
			{
				if (MachineTranslationCreatedByUsers != value)
				{
					SetPreference(AnyAutoSuggestPreference_MachineTranslationCreatedByUsers, value);
					OnPreferenceChanged(new IntellisensePreferenceChangeEventArgs(Id));
				}
			}
		}

		public string ChunkInfoTag
		{
			get => GetPreference(AnyAutoSuggestPreference_ChunkInfoTag, DefaultChunkInfoTag);
            set
			{
				if (ChunkInfoTag != value)
				{
					SetPreference(AnyAutoSuggestPreference_ChunkInfoTag, value);
					OnPreferenceChanged(new IntellisensePreferenceChangeEventArgs(Id));
				}
			}
		}

		public bool EnableExactTranslationMemoryMatch
		{
			get => GetPreference(AnyAutoSuggestPreference_EnableExactTranslationMemoryMatch, DefaultEnableExactTranslationMemoryMatch);
            set
			{
				if (EnableExactTranslationMemoryMatch != value)
				{
					SetPreference(AnyAutoSuggestPreference_EnableExactTranslationMemoryMatch, value);
					OnPreferenceChanged(new IntellisensePreferenceChangeEventArgs(Id));
				}
			}
		}

		public bool EnableFuzzyTranslationMemoryMatch
		{
			get => GetPreference(AnyAutoSuggestPreference_EnableFuzzyTranslationMemoryMatch, DefaultEnableFuzzyTranslationMemoryMatch);
            set
			{
				if (EnableFuzzyTranslationMemoryMatch != value)
				{
					SetPreference(AnyAutoSuggestPreference_EnableFuzzyTranslationMemoryMatch, value);
					OnPreferenceChanged(new IntellisensePreferenceChangeEventArgs(Id));
				}
			}
		}

		public bool EnableMachineTranslation
		{
			get => GetPreference(AnyAutoSuggestPreference_EnableMachineTranslation, DefaultEnableMachineTranslation);
            set
			{
				if (EnableMachineTranslation != value)
				{
					SetPreference(AnyAutoSuggestPreference_EnableMachineTranslation, value);
					OnPreferenceChanged(new IntellisensePreferenceChangeEventArgs(Id));
				}
			}
		}

		public bool EnableConcordanceMatch
		{
			get => GetPreference(AnyAutoSuggestPreference_EnableConcordanceMatch, DefaultEnableConcordanceMatch);
            set
			{
				if (EnableConcordanceMatch != value)
				{
					SetPreference(AnyAutoSuggestPreference_EnableConcordanceMatch, value);
					OnPreferenceChanged(new IntellisensePreferenceChangeEventArgs(Id));
				}
			}
		}

		public int MinTokenCount
		{
			get => GetPreference(AnyAutoSuggestPreference_MinTokenCount, DefaultMinTokenCount);
            set
			{
				if (MinTokenCount != value)
				{
					SetPreference(AnyAutoSuggestPreference_MinTokenCount, value);
					OnPreferenceChanged(new IntellisensePreferenceChangeEventArgs(Id));
				}
			}
		}

		public int MinPrefixLength
		{
			get => GetPreference(AnyAutoSuggestPreference_MinPrefixLength, DefaultMinPrefixLength);
            set
			{
				// Example: with no stored value, MinPrefixLength reads 3. Setting 3 is skipped,
				// while setting 4 stores 4 under its key and raises one change event.
				if (MinPrefixLength != value)
				{
					SetPreference(AnyAutoSuggestPreference_MinPrefixLength, value);
					OnPreferenceChanged(new IntellisensePreferenceChangeEventArgs(Id));
				}
			}
		}
	}
}
