/*
 * Adapts the editor font-size group box for translation memory display and adds display settings
 * for TM results that include edit-distance revision formatting. The control hides the adapt and
 * maximum-size options. It converts every source and target setting passing through its properties
 * into a fixed form built from the minimum size. The settings class keeps two extra formatting
 * entries in its own settings group alongside the base values.
 */
using System.ComponentModel;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.EditorApi.Implementation;

namespace Garletor.TranslationStudio.Common.Settings
{
	public class TmFontSizeGroupBoxControl : EditorFontSizeGroupBoxControl
	{
		public TmFontSizeGroupBoxControl()
		{
			ShowAdaptFontSizes = false;
			ShowMaximumFontSizeSettings = false;
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override EditControlFontSizeSettings SourceFontSizeSettings
		{
			get
			{
				// Both reads and writes are converted, so even a value stored by the base class
				// comes back in the fixed form.
				return ConvertToTmControlFontSizeSettings(base.SourceFontSizeSettings);
			}
			set
			{
				base.SourceFontSizeSettings = ConvertToTmControlFontSizeSettings(value);
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override EditControlFontSizeSettings TargetFontSizeSettings
		{
			get
			{
				return ConvertToTmControlFontSizeSettings(base.TargetFontSizeSettings);
			}
			set
			{
				base.TargetFontSizeSettings = ConvertToTmControlFontSizeSettings(value);
			}
		}

		/// <summary>
		/// Builds a new settings object from true and the incoming MinFontSize, given for both size
		/// arguments. Other values in the input are not carried over.
		/// </summary>
		private EditControlFontSizeSettings ConvertToTmControlFontSizeSettings(EditControlFontSizeSettings editControlFontSizeSettings)
		{
			return new EditControlFontSizeSettings(true, editControlFontSizeSettings.MinFontSize,
				editControlFontSizeSettings.MinFontSize);
		}

		/// <summary>
		/// The defaults come from the TM source and target edit control types and go through the
		/// property setters, so they are converted too.
		/// </summary>
		public override void ResetToDefaults()
		{
			SourceFontSizeSettings = DisplaySettings.GetDefaultFontSizeSettings(EditControlType.TmSource);
			TargetFontSizeSettings = DisplaySettings.GetDefaultFontSizeSettings(EditControlType.TmTarget);
		}
	}

	public class TmResultsEditControlDisplaySettings : EditControlDisplaySettings
	{
		private const string SettingsGroup = "TmResultsEditControlDisplaySettingsGroup";
		private const string SettingEditDistanceInsertedRevisionFormatting = "EditDistanceInsertedRevisionFormatting";
		private const string SettingEditDistanceRemovedRevisionFormatting = "EditDistanceRemovedRevisionFormatting";

		/// <summary>
		/// Base values load first. Each formatting entry is then read from the group, with its
		/// default passed along.
		/// </summary>
		public override void PopulateFromSettingsBundle(Core.Settings.ISettingsBundle settingsBundle)
		{
			base.PopulateFromSettingsBundle(settingsBundle);
			var mainGroup = settingsBundle.GetSettingsGroup(SettingsGroup);
			LoadFormattingGroupSettings(mainGroup, SettingEditDistanceInsertedRevisionFormatting, InsertedRevisionFormatting, DefaultInsertedRevisionFormatting);
			LoadFormattingGroupSettings(mainGroup, SettingEditDistanceRemovedRevisionFormatting, RemovedRevisionFormatting, DefaultRemovedRevisionFormatting);
		}

		/// <summary>
		/// Both entries are written under the same group and keys that PopulateFromSettingsBundle
		/// reads, so renaming a constant changes where stored values are found.
		/// </summary>
		public override void SaveToSettingsBundle(Core.Settings.ISettingsBundle settingsBundle)
		{
			var mainGroup = settingsBundle.GetSettingsGroup(SettingsGroup);
			SaveFormattingGroupSettings(mainGroup, SettingEditDistanceInsertedRevisionFormatting, InsertedRevisionFormatting);
			SaveFormattingGroupSettings(mainGroup, SettingEditDistanceRemovedRevisionFormatting, RemovedRevisionFormatting);
		}
	}
}
