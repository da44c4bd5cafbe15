/*
 * Decides whether embedded content is handed to a processor and records the processor choices: a
 * CDATA processor id and a list of XPath-to-processor rules. Subclasses supply per-file-type
 * defaults through the virtual Default... properties. ResetToDefaults, which the constructor
 * calls, reads those properties. Read falls back to the values already held, so missing keys keep
 * the defaults. Save compares each value with the object returned by
 * GetDefaultEmbeddedContentProcessingSettings.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
	/// <summary>
	/// Whether embedded content (another format inside elements or CDATA sections) is handed to an
	/// embedded content processor, and which one.
	/// </summary>
	public class EmbeddedContentProcessingSettings : AbstractSettingsClass
	{
		private const string SettingProcessEmbeddedContent = "ProcessEmbeddedContent";
		private const string SettingInsideElements = "ProcessEmbeddedContentInsideElements";
		private const string SettingInsideCdata = "ProcessEmbeddedContentInsideCdata";
		private const string SettingDocStructInfo = "ProcessDocStructInfoEmbeddedContent";
		private const string SettingCdataProcessorId = "CdataProcessorId";
		private const string SettingEmbeddedProcessorRules = "EmbeddedProcessorRules";

		public EmbeddedContentProcessingSettings()
		{
			ResetToDefaults();
		}

		public override string SettingName => "EmbeddedContentProcessingSettings";

		public bool ProcessEmbeddedContent { get; set; }

		public bool ProcessEmbeddedContentInsideElements { get; set; }

		public bool ProcessEmbeddedContentInsideCdata { get; set; }

		public bool ProcessDocStructInfoEmbeddedContent { get; set; }

		public string CdataProcessorId { get; set; }

		public List<EmbeddedProcessorRule> EmbeddedProcessorRules { get; set; }

		/// <summary>
		/// The defaults of this file type: whether embedded content is processed, inside CDATA
		/// too, and by which processor.
		/// </summary>
		protected virtual bool DefaultProcessEmbeddedContent => false;

		/// <summary>
		/// Subclasses override this and the neighbouring Default... properties to change what
		/// ResetToDefaults sets.
		/// </summary>
		protected virtual bool DefaultProcessEmbeddedContentInsideCdata => false;

		protected virtual string DefaultCdataProcessorId => string.Empty;

		/// <summary>
		/// The constructor calls this, so overridden Default... properties are read before a
		/// subclass constructor body has run.
		/// </summary>
		public override void ResetToDefaults()
		{
			ProcessEmbeddedContent = DefaultProcessEmbeddedContent;
			ProcessEmbeddedContentInsideElements = false;
			ProcessEmbeddedContentInsideCdata = DefaultProcessEmbeddedContentInsideCdata;
			ProcessDocStructInfoEmbeddedContent = false;
			CdataProcessorId = DefaultCdataProcessorId;
			EmbeddedProcessorRules = new List<EmbeddedProcessorRule>();
		}

		/// <summary>
		/// Each key falls back to the property's current value. After construction that is the file
		/// type's default, so an absent key leaves it unchanged.
		/// </summary>
		public override void Read(IValueGetter valueGetter)
		{
			ProcessEmbeddedContent = valueGetter.GetValue(SettingProcessEmbeddedContent, ProcessEmbeddedContent);
			ProcessEmbeddedContentInsideElements = valueGetter.GetValue(SettingInsideElements, ProcessEmbeddedContentInsideElements);
			ProcessEmbeddedContentInsideCdata = valueGetter.GetValue(SettingInsideCdata, ProcessEmbeddedContentInsideCdata);
			ProcessDocStructInfoEmbeddedContent = valueGetter.GetValue(SettingDocStructInfo, ProcessDocStructInfoEmbeddedContent);
			CdataProcessorId = valueGetter.GetValue(SettingCdataProcessorId, CdataProcessorId);
			// The rules list is replaced by what the getter returns for the key. When the key is
			// absent, the current list is the fallback.
			EmbeddedProcessorRules = valueGetter.GetCompositeList(SettingEmbeddedProcessorRules, EmbeddedProcessorRules);
		}

		/// <summary>
		/// The defaults come from a fresh object built by the virtual factory below, and each value
		/// is passed with its counterpart there.
		/// </summary>
		public override void Save(IValueProcessor valueProcessor)
		{
			var defaults = GetDefaultEmbeddedContentProcessingSettings();
			valueProcessor.Process(SettingProcessEmbeddedContent, ProcessEmbeddedContent, defaults.ProcessEmbeddedContent);
			valueProcessor.Process(SettingInsideElements, ProcessEmbeddedContentInsideElements, defaults.ProcessEmbeddedContentInsideElements);
			valueProcessor.Process(SettingInsideCdata, ProcessEmbeddedContentInsideCdata, defaults.ProcessEmbeddedContentInsideCdata);
			valueProcessor.Process(SettingDocStructInfo, ProcessDocStructInfoEmbeddedContent, defaults.ProcessDocStructInfoEmbeddedContent);
			valueProcessor.Process(SettingCdataProcessorId, CdataProcessorId, defaults.CdataProcessorId);
			valueProcessor.Process(SettingEmbeddedProcessorRules, EmbeddedProcessorRules, defaults.EmbeddedProcessorRules);
		}

		/// <summary>
		/// The settings with the defaults of this file type.
		/// </summary>
		protected virtual EmbeddedContentProcessingSettings GetDefaultEmbeddedContentProcessingSettings()
		{
			// The base returns a plain instance. Its defaults are false and empty whatever a
			// subclass's Default... properties say, and Save compares against these values.
			return new EmbeddedContentProcessingSettings();
		}

		/// <summary>
		/// The clone gets its own list, so adding or removing rules leaves the original alone. The
		/// rule objects inside are still shared by both.
		/// </summary>
		public override object Clone()
		{
			var clone = (EmbeddedContentProcessingSettings)MemberwiseClone();
			clone.EmbeddedProcessorRules = EmbeddedProcessorRules.ToList();
			return clone;
		}

		/// <summary>
		/// Rules are compared in order, one pair at a time, using EmbeddedProcessorRule.Equals.
		/// </summary>
		public override bool Equals(ISettingsClass other)
		{
			return other is EmbeddedContentProcessingSettings settings
				&& settings.ProcessEmbeddedContent == ProcessEmbeddedContent
				&& settings.ProcessEmbeddedContentInsideElements == ProcessEmbeddedContentInsideElements
				&& settings.ProcessEmbeddedContentInsideCdata == ProcessEmbeddedContentInsideCdata
				&& settings.ProcessDocStructInfoEmbeddedContent == ProcessDocStructInfoEmbeddedContent
				&& settings.CdataProcessorId == CdataProcessorId
				&& settings.EmbeddedProcessorRules.SequenceEqual(EmbeddedProcessorRules);
		}
	}
}
