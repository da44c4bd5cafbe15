using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
	/// <summary>
	/// The preview of the file type: the XSLT style sheet (the master dependency file) that turns
	/// a document into HTML, with the files it needs. Without one the preview shows the node tree.
	/// </summary>
	public class PreviewSettings : AbstractSettingsClass
	{
		private const string SettingDependencyFiles = "PreviewDependencyFiles";
		private const string SettingBaseTransform = "PreviewBaseTransform";
		private const string SettingBaseDirectory = "PreviewBaseDirectory";

		public PreviewSettings()
		{
			ResetToDefaults();
		}

		public override string SettingName => "PreviewSettings";

		public List<DependencyFile> DependencyFiles { get; set; }

		/// <summary>
		/// The style sheet the preview applies, or null.
		/// </summary>
		public DependencyFile XsltFile => DependencyFiles.FirstOrDefault(file => file.IsMasterFile);

		/// <summary>
		/// A program that makes the preview instead of a style sheet (a DITA toolkit's batch file), or null.
		/// </summary>
		public DependencyFile BaseTransform { get; set; }

		/// <summary>
		/// The folder <see cref="BaseTransform"/> runs in.
		/// </summary>
		public string BaseDirectory { get; set; }

		public override void ResetToDefaults()
		{
			DependencyFiles = new List<DependencyFile>();
			BaseTransform = null;
			BaseDirectory = string.Empty;
		}

		public override void Read(IValueGetter valueGetter)
		{
			DependencyFiles = valueGetter.GetValue(SettingDependencyFiles, DependencyFiles) ?? new List<DependencyFile>();
			BaseTransform = valueGetter.GetValue(SettingBaseTransform, BaseTransform);
			BaseDirectory = valueGetter.GetValue(SettingBaseDirectory, BaseDirectory);
		}

		public override void Save(IValueProcessor valueProcessor)
		{
			if (DependencyFiles.Count > 0)
			{
				valueProcessor.Process(SettingDependencyFiles, DependencyFiles, null);
			}
			if (BaseTransform != null)
			{
				valueProcessor.Process(SettingBaseTransform, BaseTransform, null);
			}
			valueProcessor.Process(SettingBaseDirectory, BaseDirectory, string.Empty);
		}

		public override object Clone()
		{
			var clone = (PreviewSettings)MemberwiseClone();
			clone.DependencyFiles = DependencyFiles.ToList();
			return clone;
		}

		public override bool Equals(ISettingsClass other)
		{
			return other is PreviewSettings settings && settings.DependencyFiles.Select(file => file.Filename).SequenceEqual(DependencyFiles.Select(file => file.Filename));
		}
	}
}
