/*
 * Stores the namespace prefix list and the usage mode under a named settings section, with cloning
 * and value equality. Read keeps the current values where the bundle gives none, while Save passes
 * fixed defaults: an empty list and KeepExisting.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;
using Garletor.FileTypeSupport.Filters.Xml.Core;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
	/// <summary>
	/// The prefixes the parser rules' XPaths use, and whether the document's own declarations
	/// also count.
	/// </summary>
	public class XmlNamespaceSettings : AbstractSettingsClass
	{
		private const string SettingNamespaces = "Xml_NS_List_";
		private const string SettingNamespaceUsage = "Xml_NS_Usage";

		public XmlNamespaceSettings()
		{
			ResetToDefaults();
		}

		public override string SettingName => "XmlNamespaceSettings";

		public List<XmlNamespace> Namespaces { get; set; }

		public NamespaceUsage NamespaceUsage { get; set; }

		public override void ResetToDefaults()
		{
			Namespaces = new List<XmlNamespace>();
			NamespaceUsage = NamespaceUsage.KeepExisting;
		}

		public override void Read(IValueGetter valueGetter)
		{
			// The fallbacks are the current values, so the ResetToDefaults call in the constructor
			// makes them the defaults.
			Namespaces = valueGetter.GetCompositeList(SettingNamespaces, Namespaces);
			NamespaceUsage = valueGetter.GetValue(SettingNamespaceUsage, NamespaceUsage);
		}

		public override void Save(IValueProcessor valueProcessor)
		{
			valueProcessor.Process(SettingNamespaces, Namespaces, new List<XmlNamespace>());
			valueProcessor.Process(SettingNamespaceUsage, NamespaceUsage, NamespaceUsage.KeepExisting);
		}

		public override object Clone()
		{
			// MemberwiseClone alone would share the list; ToList gives the copy its own list,
			// though the XmlNamespace items in it are still the same objects.
			var clone = (XmlNamespaceSettings)MemberwiseClone();
			clone.Namespaces = Namespaces.ToList();
			return clone;
		}

		public override bool Equals(ISettingsClass other)
		{
			// Namespaces compare in order, so a reordered list is a different setting.
			return other is XmlNamespaceSettings settings && settings.Namespaces.SequenceEqual(Namespaces) && settings.NamespaceUsage == NamespaceUsage;
		}
	}
}
