using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Xml.Core
{
	/// <summary>
	/// A prefix the parser rules use for a namespace URI. The default namespace mapping is the one
	/// the rules use for elements in the document's default namespace.
	/// </summary>
	public class XmlNamespace : ISettingsClass
	{
		private const string SettingPrefix = "Prefix";
		private const string SettingUri = "Uri";
		private const string SettingIsDefaultNamespace = "IsDefault";

		public XmlNamespace()
		{
			ResetToDefaults();
		}

		public XmlNamespace(string prefix, string uri)
		{
			Prefix = prefix;
			Uri = uri;
		}

		public string Prefix { get; set; }

		public string Uri { get; set; }

		public bool IsDefaultNamespace { get; set; }

		public void ResetToDefaults()
		{
			Prefix = string.Empty;
			Uri = string.Empty;
			IsDefaultNamespace = false;
		}

		public void Read(IValueGetter valueGetter)
		{
			Prefix = valueGetter.GetValue(SettingPrefix, string.Empty);
			Uri = valueGetter.GetValue(SettingUri, string.Empty);
			IsDefaultNamespace = valueGetter.GetValue(SettingIsDefaultNamespace, false);
		}

		public void Save(IValueProcessor valueProcessor)
		{
			valueProcessor.Process(SettingPrefix, Prefix, string.Empty);
			valueProcessor.Process(SettingUri, Uri, string.Empty);
			valueProcessor.Process(SettingIsDefaultNamespace, IsDefaultNamespace, false);
		}

		public override bool Equals(object obj)
		{
			return obj is XmlNamespace other && other.Prefix == Prefix && other.Uri == Uri && other.IsDefaultNamespace == IsDefaultNamespace;
		}

		public override int GetHashCode()
		{
			return (Prefix + Uri).GetHashCode();
		}
	}
}
