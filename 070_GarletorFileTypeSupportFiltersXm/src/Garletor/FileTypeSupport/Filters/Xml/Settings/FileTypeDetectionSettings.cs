/*
 * Keeps five string lists that describe what marks a file as this type: root element names,
 * namespaces, XPaths, DOCTYPE names and schema locations. Every list starts empty. Read falls back
 * to the list currently held, and Save compares each list with a defaults object from a virtual
 * factory that subclasses can override. Clone copies every list, and Equals compares all five in
 * order.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
	/// <summary>
	/// What makes a file one of this file type: its root element name, a namespace it declares,
	/// its DOCTYPE name, a schema location or an XPath that finds a node. An empty list does not
	/// constrain.
	/// </summary>
	public class FileTypeDetectionSettings : AbstractSettingsClass
	{
		/// <summary>
		/// The keys are the names the lists are stored under, so renaming one makes saved values
		/// unreadable under the new key.
		/// </summary>
		private const string SettingRootElementNames = "SnifferRootElements";
		private const string SettingNamespaces = "SnifferNamespaces";
		private const string SettingXPaths = "SnifferXPaths";
		private const string SettingDocTypeNames = "SnifferDocTypeNames";
		private const string SettingSchemaLocations = "SnifferSchemaLocations";

		public FileTypeDetectionSettings()
		{
			ResetToDefaults();
		}

		public override string SettingName => "FileTypeDetectionSettings";

		public List<string> RootElementNames { get; set; }

		public List<string> Namespaces { get; set; }

		public List<string> XPaths { get; set; }

		public List<string> DocTypeNames { get; set; }

		public List<string> SchemaLocations { get; set; }

		/// <summary>
		/// The constructor calls this too, so every list is non-null after construction.
		/// </summary>
		public override void ResetToDefaults()
		{
			RootElementNames = new List<string>();
			Namespaces = new List<string>();
			XPaths = new List<string>();
			DocTypeNames = new List<string>();
			SchemaLocations = new List<string>();
		}

		/// <summary>
		/// An absent key keeps the list already held, which is empty after construction.
		/// </summary>
		public override void Read(IValueGetter valueGetter)
		{
			RootElementNames = valueGetter.GetStringList(SettingRootElementNames, RootElementNames);
			Namespaces = valueGetter.GetStringList(SettingNamespaces, Namespaces);
			XPaths = valueGetter.GetStringList(SettingXPaths, XPaths);
			DocTypeNames = valueGetter.GetStringList(SettingDocTypeNames, DocTypeNames);
			SchemaLocations = valueGetter.GetStringList(SettingSchemaLocations, SchemaLocations);
		}

		/// <summary>
		/// Each list is passed with the matching list of the defaults object. With the base
		/// factory, every default list is empty.
		/// </summary>
		public override void Save(IValueProcessor valueProcessor)
		{
			var defaults = GetDefaultFileTypeDetectionSettings();
			valueProcessor.Process(SettingRootElementNames, RootElementNames, defaults.RootElementNames);
			valueProcessor.Process(SettingNamespaces, Namespaces, defaults.Namespaces);
			valueProcessor.Process(SettingXPaths, XPaths, defaults.XPaths);
			valueProcessor.Process(SettingDocTypeNames, DocTypeNames, defaults.DocTypeNames);
			valueProcessor.Process(SettingSchemaLocations, SchemaLocations, defaults.SchemaLocations);
		}

		/// <summary>
		/// The settings with the defaults of this file type.
		/// </summary>
		protected virtual FileTypeDetectionSettings GetDefaultFileTypeDetectionSettings()
		{
			// Save takes its defaults from here, so a subclass with non-empty default lists
			// returns them from its own override.
			return new FileTypeDetectionSettings();
		}

		/// <summary>
		/// The five lists are copied, so changing a clone's list does not touch the original. The
		/// strings themselves are immutable.
		/// </summary>
		public override object Clone()
		{
			var clone = (FileTypeDetectionSettings)MemberwiseClone();
			clone.RootElementNames = RootElementNames.ToList();
			clone.Namespaces = Namespaces.ToList();
			clone.XPaths = XPaths.ToList();
			clone.DocTypeNames = DocTypeNames.ToList();
			clone.SchemaLocations = SchemaLocations.ToList();
			return clone;
		}

		/// <summary>
		/// Lists are compared item by item and in order: ["a","b"] and ["b","a"] differ.
		/// </summary>
		public override bool Equals(ISettingsClass other)
		{
			return other is FileTypeDetectionSettings settings
				&& settings.RootElementNames.SequenceEqual(RootElementNames)
				&& settings.Namespaces.SequenceEqual(Namespaces)
				&& settings.XPaths.SequenceEqual(XPaths)
				&& settings.DocTypeNames.SequenceEqual(DocTypeNames)
				&& settings.SchemaLocations.SequenceEqual(SchemaLocations);
		}
	}
}
