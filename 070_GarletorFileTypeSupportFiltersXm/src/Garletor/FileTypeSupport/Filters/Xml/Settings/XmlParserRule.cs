/*
 * Base for parser rules, holding the XPath plus two nested settings objects that are reset, read,
 * saved, compared and hashed together. Subclasses add one value each and call the base first. The
 * nested objects are stored as a list holding one item, which ReadOne unwraps on reading.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
	/// <summary>
	/// A parser rule: the XPath that selects the elements or attributes it applies to, with the
	/// context and advanced properties they get.
	/// </summary>
	public abstract class XmlParserRule : ISettingsClass
	{
		/// <summary>
		/// Read and Save must use the same key for each property.
		/// </summary>
		private const string SettingXPathSelector = "XPath";
		private const string SettingContextProperties = "Context";
		private const string SettingAdvancedTagProperties = "Advanced";

		protected XmlParserRule()
		{
			ResetToDefaults();
		}

		public string XPathSelector { get; set; }

		public XmlContextProperties XmlContextProperties { get; set; }

		public XmlAdvancedTagProperties AdvancedTagProperties { get; set; }

		public virtual void ResetToDefaults()
		{
			// This method is called from the base constructor, so an override runs before any
			// subclass constructor body. The subclasses here set their own value only after
			// calling this.
			XPathSelector = string.Empty;
			XmlContextProperties = new XmlContextProperties();
			AdvancedTagProperties = new XmlAdvancedTagProperties();
		}

		public virtual void Read(IValueGetter valueGetter)
		{
			XPathSelector = valueGetter.GetValue(SettingXPathSelector, string.Empty);
			XmlContextProperties = ReadOne(valueGetter, SettingContextProperties, new XmlContextProperties());
			AdvancedTagProperties = ReadOne(valueGetter, SettingAdvancedTagProperties, new XmlAdvancedTagProperties());
		}

		public virtual void Save(IValueProcessor valueProcessor)
		{
			valueProcessor.Process(SettingXPathSelector, XPathSelector, string.Empty);
			// The object is wrapped in a one-item list so it can go through the composite-list
			// path. The default is a one-item list holding a fresh object, which equals a reset
			// one by value.
			valueProcessor.Process(SettingContextProperties, new System.Collections.Generic.List<XmlContextProperties> { XmlContextProperties }, new System.Collections.Generic.List<XmlContextProperties> { new XmlContextProperties() });
			valueProcessor.Process(SettingAdvancedTagProperties, new System.Collections.Generic.List<XmlAdvancedTagProperties> { AdvancedTagProperties }, new System.Collections.Generic.List<XmlAdvancedTagProperties> { new XmlAdvancedTagProperties() });
		}

		/// <summary>
		/// A nested settings class is kept as a list of one under its name.
		/// </summary>
		private static T ReadOne<T>(IValueGetter valueGetter, string name, T defaultValue) where T : ISettingsClass, new()
		{
			var list = valueGetter.GetCompositeList(name, new System.Collections.Generic.List<T>());
			// An empty list yields the given default, and only the first item is ever used.
			return list.Count > 0 ? list[0] : defaultValue;
		}

		public override bool Equals(object obj)
		{
			// The runtime type must match exactly, so a translate rule and a within-text rule with
			// the same XPath and properties are never equal. The static Equals handles null nested
			// properties before calling their own Equals.
			return obj is XmlParserRule other && other.GetType() == GetType()
				&& other.XPathSelector == XPathSelector
				&& Equals(other.XmlContextProperties, XmlContextProperties)
				&& Equals(other.AdvancedTagProperties, AdvancedTagProperties);
		}

		public override int GetHashCode()
		{
			// Only the XPath is hashed; equal rules always share it, and a null XPath hashes to 0.
			return XPathSelector?.GetHashCode() ?? 0;
		}
	}
}
