using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
	/// <summary>
	/// The elements an import of a sample file, DTD or schema found, kept so the settings pages can
	/// offer them when rules are edited.
	/// </summary>
	public class XmlSettingsImportMetadata : AbstractSettingsClass
	{
		private const string SettingElements = "ImportMetadataElements";

		public XmlSettingsImportMetadata()
		{
			ResetToDefaults();
		}

		public override string SettingName => "XmlSettingsImportMetadata";

		public List<ElementImportMetadata> Elements { get; set; }

		public override void ResetToDefaults()
		{
			Elements = new List<ElementImportMetadata>();
		}

		public override void Read(IValueGetter valueGetter)
		{
			Elements = valueGetter.GetCompositeList(SettingElements, Elements);
		}

		public override void Save(IValueProcessor valueProcessor)
		{
			valueProcessor.Process(SettingElements, Elements, new List<ElementImportMetadata>());
		}

		public override object Clone()
		{
			var clone = (XmlSettingsImportMetadata)MemberwiseClone();
			clone.Elements = Elements.ToList();
			return clone;
		}

		public override bool Equals(ISettingsClass other)
		{
			return other is XmlSettingsImportMetadata settings && settings.Elements.SequenceEqual(Elements);
		}
	}
}
