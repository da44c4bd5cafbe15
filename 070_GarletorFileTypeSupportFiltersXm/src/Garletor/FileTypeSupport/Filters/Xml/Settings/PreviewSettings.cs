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

		public override void ResetToDefaults()
		{
			DependencyFiles = new List<DependencyFile>();
		}

		public override void Read(IValueGetter valueGetter)
		{
			DependencyFiles = valueGetter.GetValue(SettingDependencyFiles, DependencyFiles) ?? new List<DependencyFile>();
		}

		public override void Save(IValueProcessor valueProcessor)
		{
			if (DependencyFiles.Count > 0)
			{
				valueProcessor.Process(SettingDependencyFiles, DependencyFiles, null);
			}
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
