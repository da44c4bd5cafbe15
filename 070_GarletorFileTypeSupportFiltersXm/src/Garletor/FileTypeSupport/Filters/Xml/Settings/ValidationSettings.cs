/*
 * Holds validation options: whether validation runs during detection, whether warnings count as
 * parse errors, whether schema override is applied, and the schema dependency files. A subclass
 * can change the schema-override default through a virtual property and supply a defaults object
 * for Save through a virtual factory. Read replaces a null dependency list with an empty one, and
 * Save writes the list only when it has items.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
	/// <summary>
	/// How files of the type are validated: during detection or not, warnings as errors or not,
	/// and against the schemas the document names or (with ApplySchemaOverride) the master schemas
	/// kept in the settings as dependency files.
	/// </summary>
	public class ValidationSettings : AbstractSettingsClass
	{
		private const string SettingValidateDuringFileDetection = "ValidateDuringFileDetection";
		private const string SettingTreatAllWarningsAsParseErrors = "TreatAllWarningsAsParseErrors";
		private const string SettingApplySchemaOverride = "ApplySchemaOverride";
		private const string SettingDependencyFiles = "ValidationDependencyFiles";

		public ValidationSettings()
		{
			ResetToDefaults();
		}

		public override string SettingName => "ValidationSettings";

		public bool ValidateDuringFileDetection { get; set; }

		public bool TreatAllWarningsAsParseErrors { get; set; }

		public bool ApplySchemaOverride { get; set; }

		public List<DependencyFile> DependencyFiles { get; set; }

		/// <summary>
		/// ResetToDefaults reads this, and the constructor calls ResetToDefaults, so an override
		/// takes effect before a subclass constructor body runs.
		/// </summary>
		protected virtual bool DefaultApplySchemaOverride => false;

		public override void ResetToDefaults()
		{
			ValidateDuringFileDetection = false;
			TreatAllWarningsAsParseErrors = false;
			ApplySchemaOverride = DefaultApplySchemaOverride;
			DependencyFiles = new List<DependencyFile>();
		}

		public override void Read(IValueGetter valueGetter)
		{
			ValidateDuringFileDetection = valueGetter.GetValue(SettingValidateDuringFileDetection, ValidateDuringFileDetection);
			TreatAllWarningsAsParseErrors = valueGetter.GetValue(SettingTreatAllWarningsAsParseErrors, TreatAllWarningsAsParseErrors);
			ApplySchemaOverride = valueGetter.GetValue(SettingApplySchemaOverride, ApplySchemaOverride);
			// If the getter returns null, an empty list takes its place, so DependencyFiles stays
			// non-null after Read.
			DependencyFiles = valueGetter.GetValue(SettingDependencyFiles, DependencyFiles) ?? new List<DependencyFile>();
		}

		public override void Save(IValueProcessor valueProcessor)
		{
			// Each flag is compared with the matching flag of the object the virtual factory
			// returns.
			var defaults = GetDefaultValidationSettings();
			valueProcessor.Process(SettingValidateDuringFileDetection, ValidateDuringFileDetection, defaults.ValidateDuringFileDetection);
			valueProcessor.Process(SettingTreatAllWarningsAsParseErrors, TreatAllWarningsAsParseErrors, defaults.TreatAllWarningsAsParseErrors);
			valueProcessor.Process(SettingApplySchemaOverride, ApplySchemaOverride, defaults.ApplySchemaOverride);
			// An empty list is not written. On the next Read the key is absent and the current
			// list is kept.
			if (DependencyFiles.Count > 0)
			{
				valueProcessor.Process(SettingDependencyFiles, DependencyFiles, null);
			}
		}

		/// <summary>
		/// The settings with the defaults of this file type.
		/// </summary>
		protected virtual ValidationSettings GetDefaultValidationSettings()
		{
			return new ValidationSettings();
		}

		/// <summary>
		/// The clone gets its own list, but the DependencyFile objects in it are shared with the
		/// original.
		/// </summary>
		public override object Clone()
		{
			var clone = (ValidationSettings)MemberwiseClone();
			clone.DependencyFiles = DependencyFiles.ToList();
			return clone;
		}

		/// <summary>
		/// For dependency files only the counts are compared. Two settings that each hold one file,
		/// even different files, compare equal here.
		/// </summary>
		public override bool Equals(ISettingsClass other)
		{
			return other is ValidationSettings settings
				&& settings.ValidateDuringFileDetection == ValidateDuringFileDetection
				&& settings.TreatAllWarningsAsParseErrors == TreatAllWarningsAsParseErrors
				&& settings.ApplySchemaOverride == ApplySchemaOverride
				&& settings.DependencyFiles.Count == DependencyFiles.Count;
		}
	}
}
