/*
 * Keeps the INX filter's user choices as nine values, two enums and seven flags. Each value moves
 * between a private field and a named entry in the platform settings group of one file type
 * configuration. Every property setter stores the value and then calls OnPropertyChanged with that
 * setting's key, so assignments made while loading or resetting go through the same call. The
 * constructor resets to the defaults, PopulateFromSettingsBundle reads each key,
 * SaveToSettingsBundle writes each key back, and ResetToDefaults restores the constants. A new
 * setting needs a key constant, a default constant, a field, a property and one line in each of
 * those three methods.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Inx.Settings
{
	/// <summary>
	/// Three levels for the HyperlinkExtractMode setting. A new or reset settings object starts at
	/// Partial.
	/// </summary>
	public enum HyperlinkExtractMode
	{
		None,
		Partial,
		All
	}

	/// <summary>
	/// Three levels for the FileInformationExtractMode setting. A new or reset settings object
	/// starts at None.
	/// </summary>
	public enum FileInfoExtractMode
	{
		None,
		DescriptionOnly,
		All
	}

	/// <summary>
	/// The INX file type's own settings ("InxSettings"): what is extracted besides the story text, and
	/// which files are processed.
	/// </summary>
	public class UserSettings : FileTypeSettingsBase
	{
		/// <summary>
		/// Keys under which each value is stored in the settings group. The same key is passed to
		/// OnPropertyChanged, so renaming one changes both the stored entry name and the name given
		/// on change.
		/// </summary>
		private const string SettingHyperlinkExtractMode = "HyperlinkExtractMode";
		private const string SettingFileInformationExtractMode = "FileInformationExtractMode";
		private const string SettingProcessKerningAndTracking = "ProcessKerningAndTracking";
		private const string SettingProcessFilesWithChangesTracking = "ProcessFilesWithChangesTracking";
		private const string SettingExtractXRFormats = "ExtractXRFormats";
		private const string SettingProcessHiddenText = "ProcessHiddenText";
		private const string SettingExtractMasterPages = "ExtractMasterPages";
		private const string SettingExtractHiddenAndLockedLayers = "ExtractHiddenAndLockedLayers";
		private const string SettingExtractDiscretionaryLineBreaks = "ExtractDiscretionaryLineBreaks";

		/// <summary>
		/// Defaults are used by ResetToDefaults and passed alongside the key when reading and when
		/// saving. On a new object HyperlinkExtractMode is Partial, FileInformationExtractMode is
		/// None, ProcessKerningAndTracking and ExtractXRFormats are true, and the other five flags
		/// are false.
		/// </summary>
		private const HyperlinkExtractMode DefaultHyperlinkExtractMode = HyperlinkExtractMode.Partial;
		private const FileInfoExtractMode DefaultFileInformationExtractMode = FileInfoExtractMode.None;
		private const bool DefaultProcessKerningAndTracking = true;
		private const bool DefaultProcessFilesWithChangesTracking = false;
		private const bool DefaultExtractXRFormats = true;
		private const bool DefaultProcessHiddenText = false;
		private const bool DefaultExtractMasterPages = false;
		private const bool DefaultExtractHiddenAndLockedLayers = false;
		private const bool DefaultExtractDiscretionaryLineBreaks = false;

		/// <summary>
		/// Backing fields are written only by the property setters, so no value changes without a
		/// matching OnPropertyChanged call.
		/// </summary>
		private HyperlinkExtractMode _hyperlinkExtractMode;
		private FileInfoExtractMode _fileInformationExtractMode;
		private bool _processKerningAndTracking;
		private bool _processFilesWithChangesTracking;
		private bool _extractXRFormats;
		private bool _processHiddenText;
		private bool _extractMasterPages;
		private bool _extractHiddenAndLockedLayers;
		private bool _extractDiscretionaryLineBreaks;

		/// <summary>
		/// Calls ResetToDefaults, so all nine setters run once during construction and
		/// OnPropertyChanged is called nine times. ResetToDefaults is an override, so an override
		/// in a further subclass would run before that subclass's own constructor body.
		/// </summary>
		public UserSettings()
		{
			ResetToDefaults();
		}

		/// <summary>
		/// How much of each hyperlink (its text, its address) is offered for translation.
		/// </summary>
		public HyperlinkExtractMode HyperlinkExtractMode
		{
			get { return _hyperlinkExtractMode; }
			set { _hyperlinkExtractMode = value; OnPropertyChanged(SettingHyperlinkExtractMode); }
		}

		/// <summary>
		/// Which of the document's file information (metadata) is offered for translation.
		/// </summary>
		public FileInfoExtractMode FileInformationExtractMode
		{
			get { return _fileInformationExtractMode; }
			set { _fileInformationExtractMode = value; OnPropertyChanged(SettingFileInformationExtractMode); }
		}

		/// <summary>
		/// Kerning and tracking changes are kept as formatting; otherwise they are left out of the tags.
		/// </summary>
		public bool ProcessKerningAndTracking
		{
			get { return _processKerningAndTracking; }
			set { _processKerningAndTracking = value; OnPropertyChanged(SettingProcessKerningAndTracking); }
		}

		/// <summary>
		/// Files whose stories track changes are accepted.
		/// </summary>
		public bool ProcessFilesWithChangesTracking
		{
			get { return _processFilesWithChangesTracking; }
			set { _processFilesWithChangesTracking = value; OnPropertyChanged(SettingProcessFilesWithChangesTracking); }
		}

		/// <summary>
		/// The cross-reference formats are offered for translation.
		/// </summary>
		public bool ExtractXRFormats
		{
			get { return _extractXRFormats; }
			set { _extractXRFormats = value; OnPropertyChanged(SettingExtractXRFormats); }
		}

		/// <summary>
		/// Hidden text is offered for translation; otherwise it is kept in one tag.
		/// </summary>
		public bool ProcessHiddenText
		{
			get { return _processHiddenText; }
			set { _processHiddenText = value; OnPropertyChanged(SettingProcessHiddenText); }
		}

		/// <summary>
		/// Defaults to false and, like the other settings, calls OnPropertyChanged with its key on
		/// every set.
		/// </summary>
		public bool ExtractMasterPages
		{
			get { return _extractMasterPages; }
			set { _extractMasterPages = value; OnPropertyChanged(SettingExtractMasterPages); }
		}

		/// <summary>
		/// Text frames on hidden or locked layers are offered for translation.
		/// </summary>
		public bool ExtractHiddenAndLockedLayers
		{
			get { return _extractHiddenAndLockedLayers; }
			set { _extractHiddenAndLockedLayers = value; OnPropertyChanged(SettingExtractHiddenAndLockedLayers); }
		}

		/// <summary>
		/// Discretionary line breaks become tags; otherwise they are dropped from the text.
		/// </summary>
		public bool ExtractDiscretionaryLineBreaks
		{
			get { return _extractDiscretionaryLineBreaks; }
			set { _extractDiscretionaryLineBreaks = value; OnPropertyChanged(SettingExtractDiscretionaryLineBreaks); }
		}

		/// <summary>
		/// Reads all nine values from one group, each by its key with its default passed along. It
		/// assigns them through the properties, so each one also calls OnPropertyChanged. The
		/// assignments do not depend on each other, so their order carries no rule.
		/// </summary>
		public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
		{
			// The group is looked up by fileTypeConfigurationId, so each configuration id has its
			// own set of these nine entries.
			var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
			HyperlinkExtractMode = GetSettingFromSettingsGroup(group, SettingHyperlinkExtractMode, DefaultHyperlinkExtractMode);
			FileInformationExtractMode = GetSettingFromSettingsGroup(group, SettingFileInformationExtractMode, DefaultFileInformationExtractMode);
			ProcessKerningAndTracking = GetSettingFromSettingsGroup(group, SettingProcessKerningAndTracking, DefaultProcessKerningAndTracking);
			ProcessFilesWithChangesTracking = GetSettingFromSettingsGroup(group, SettingProcessFilesWithChangesTracking, DefaultProcessFilesWithChangesTracking);
			ExtractXRFormats = GetSettingFromSettingsGroup(group, SettingExtractXRFormats, DefaultExtractXRFormats);
			ProcessHiddenText = GetSettingFromSettingsGroup(group, SettingProcessHiddenText, DefaultProcessHiddenText);
			ExtractMasterPages = GetSettingFromSettingsGroup(group, SettingExtractMasterPages, DefaultExtractMasterPages);
			ExtractHiddenAndLockedLayers = GetSettingFromSettingsGroup(group, SettingExtractHiddenAndLockedLayers, DefaultExtractHiddenAndLockedLayers);
			ExtractDiscretionaryLineBreaks = GetSettingFromSettingsGroup(group, SettingExtractDiscretionaryLineBreaks, DefaultExtractDiscretionaryLineBreaks);
		}

		/// <summary>
		/// Mirrors PopulateFromSettingsBundle key for key, passing the current value and its
		/// default. A setting added to only one of the two methods would be read but never saved,
		/// or saved but never read.
		/// </summary>
		public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
		{
			var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
			UpdateSettingInSettingsGroup(group, SettingHyperlinkExtractMode, HyperlinkExtractMode, DefaultHyperlinkExtractMode);
			UpdateSettingInSettingsGroup(group, SettingFileInformationExtractMode, FileInformationExtractMode, DefaultFileInformationExtractMode);
			UpdateSettingInSettingsGroup(group, SettingProcessKerningAndTracking, ProcessKerningAndTracking, DefaultProcessKerningAndTracking);
			UpdateSettingInSettingsGroup(group, SettingProcessFilesWithChangesTracking, ProcessFilesWithChangesTracking, DefaultProcessFilesWithChangesTracking);
			UpdateSettingInSettingsGroup(group, SettingExtractXRFormats, ExtractXRFormats, DefaultExtractXRFormats);
			UpdateSettingInSettingsGroup(group, SettingProcessHiddenText, ProcessHiddenText, DefaultProcessHiddenText);
			UpdateSettingInSettingsGroup(group, SettingExtractMasterPages, ExtractMasterPages, DefaultExtractMasterPages);
			UpdateSettingInSettingsGroup(group, SettingExtractHiddenAndLockedLayers, ExtractHiddenAndLockedLayers, DefaultExtractHiddenAndLockedLayers);
			UpdateSettingInSettingsGroup(group, SettingExtractDiscretionaryLineBreaks, ExtractDiscretionaryLineBreaks, DefaultExtractDiscretionaryLineBreaks);
		}

		/// <summary>
		/// Assigns each default through its property. After a reset every value equals the
		/// constants above, and OnPropertyChanged has been called nine times, even for values that
		/// were already at their defaults.
		/// </summary>
		public override void ResetToDefaults()
		{
			HyperlinkExtractMode = DefaultHyperlinkExtractMode;
			FileInformationExtractMode = DefaultFileInformationExtractMode;
			ProcessKerningAndTracking = DefaultProcessKerningAndTracking;
			ProcessFilesWithChangesTracking = DefaultProcessFilesWithChangesTracking;
			ExtractXRFormats = DefaultExtractXRFormats;
			ProcessHiddenText = DefaultProcessHiddenText;
			ExtractMasterPages = DefaultExtractMasterPages;
			ExtractHiddenAndLockedLayers = DefaultExtractHiddenAndLockedLayers;
			ExtractDiscretionaryLineBreaks = DefaultExtractDiscretionaryLineBreaks;
		}
	}
}
