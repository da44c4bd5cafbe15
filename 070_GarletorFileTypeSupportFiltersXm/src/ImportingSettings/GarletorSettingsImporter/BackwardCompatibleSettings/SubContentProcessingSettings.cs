/*
 * Holds legacy sub-content processing settings: a processor file type id, an on/off flag, a
 * CDATA-only flag and a list of structure info types. They are read from and written to a settings
 * group keyed by file type configuration id. The constructor resets to defaults, so a fresh
 * instance is the default state. The importer compares a populated instance with a fresh one
 * through Equals to tell whether a bundle carries non-default sub-content settings.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings.GarletorSettingsImporter.BackwardCompatibleSettings
{
	internal class SubContentProcessingSettings : FileTypeSettingsBase
	{
		private const string SettingSubContentProcessingFileTypeId = "SubContentProcessingFileTypeId";
		private const string SettingSubContentProcessingProcess = "SubContentProcessingProcess";
		private const string SettingSubContentStructureInfosList = "SubContentStructureInfosList";
		private const string SettingsSubContentHandleCDATASectionsOnly = "SubContentCDATAOnly";
		/// <summary>
		/// Never assigned, so it is false.
		/// </summary>
		private readonly bool DefaultProcessSubContent;
		private readonly string DefaultFileTypeId = string.Empty;
		private readonly bool DefaultHandleCDataSectionsOnly = true;

		public SubContentProcessingSettings()
		{
			ResetToDefaults();
		}

		public string SubContentProcessingFileTypeId { get; set; }
		public bool ProcessSubContent { get; set; }
		public bool HandleCDataSectionsOnly { get; set; }
		public ObservableList<string> StructureInfos { get; set; }

		public override void PopulateFromSettingsBundle( ISettingsBundle settingsBundle, string fileTypeConfigurationId )
		{
			ISettingsGroup settingsGroup = settingsBundle.GetSettingsGroup( fileTypeConfigurationId );
			SubContentProcessingFileTypeId = GetSettingFromSettingsGroup( settingsGroup,
				SettingSubContentProcessingFileTypeId, DefaultFileTypeId );
			ProcessSubContent = GetSettingFromSettingsGroup( settingsGroup, SettingSubContentProcessingProcess,
				DefaultProcessSubContent );
			HandleCDataSectionsOnly = GetSettingFromSettingsGroup( settingsGroup,
				SettingsSubContentHandleCDATASectionsOnly, DefaultHandleCDataSectionsOnly );
			// The structure info list is replaced only when the group holds the key; otherwise the
			// list from the constructor or from earlier state stays.
			if ( settingsGroup.ContainsSetting( SettingSubContentStructureInfosList ) )
			{
				StructureInfos.Clear();
				StructureInfos.PopulateFromSettingsGroup( settingsGroup, SettingSubContentStructureInfosList );
			}
		}

		public override void ResetToDefaults()
		{
			SubContentProcessingFileTypeId = DefaultFileTypeId;
			ProcessSubContent = DefaultProcessSubContent;
			HandleCDataSectionsOnly = DefaultHandleCDataSectionsOnly;
			StructureInfos = new ObservableList<string>();
		}

		public override void SaveToSettingsBundle( ISettingsBundle settingsBundle, string fileTypeConfigurationId )
		{
			ISettingsGroup settingsGroup = settingsBundle.GetSettingsGroup( fileTypeConfigurationId );
			UpdateSettingInSettingsGroup( settingsGroup, SettingSubContentProcessingFileTypeId,
				SubContentProcessingFileTypeId, DefaultFileTypeId );
			UpdateSettingInSettingsGroup( settingsGroup, SettingSubContentProcessingProcess,
				ProcessSubContent, DefaultProcessSubContent );
			UpdateSettingInSettingsGroup( settingsGroup, SettingsSubContentHandleCDATASectionsOnly,
				HandleCDataSectionsOnly, DefaultHandleCDataSectionsOnly );
			// The list is saved whether or not it matches a default, while the scalar values are
			// passed with their defaults to UpdateSettingInSettingsGroup.
			StructureInfos.SaveToSettingsGroup( settingsGroup, SettingSubContentStructureInfosList );
		}

		public override void SaveDefaultsToSettingsBundle( ISettingsBundle settingsBundle, string fileTypeConfigurationId )
		{
			ISettingsGroup settingsGroup = settingsBundle.GetSettingsGroup( fileTypeConfigurationId );
			// A fresh instance supplies the default values, because the constructor resets to
			// defaults; this instance's own values are not written.
			var subContentProcessingSettings = new SubContentProcessingSettings();
			SaveInGroup( settingsGroup, SettingSubContentProcessingFileTypeId,
				subContentProcessingSettings.SubContentProcessingFileTypeId );
			SaveInGroup( settingsGroup, SettingSubContentProcessingProcess, subContentProcessingSettings.ProcessSubContent );
			SaveInGroup( settingsGroup, SettingsSubContentHandleCDATASectionsOnly, subContentProcessingSettings.HandleCDataSectionsOnly );
			subContentProcessingSettings.StructureInfos.SaveToSettingsGroup( settingsGroup, SettingSubContentStructureInfosList );
		}

		public override bool Equals( object obj )
		{
			var subContentProcessingSettings = obj as SubContentProcessingSettings;
			if ( null == subContentProcessingSettings )
			{
				return false;
			}
			// HandleCDataSectionsOnly is not compared, so two instances differing only in that
			// flag are equal; the importer uses this comparison to decide whether legacy settings
			// are present.
			return subContentProcessingSettings.ProcessSubContent == this.ProcessSubContent
				&& subContentProcessingSettings.SubContentProcessingFileTypeId == this.SubContentProcessingFileTypeId
				&& subContentProcessingSettings.StructureInfos.Equals( this.StructureInfos );
		}

		/// <summary>
		/// Hashes only ProcessSubContent, which is one of the compared fields, so equal instances
		/// get equal hashes.
		/// </summary>
		public override int GetHashCode()
		{
			return ProcessSubContent.GetHashCode();
		}
	}
}
