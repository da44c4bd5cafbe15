using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Settings kept by key in an XML file: each value is stored with its type, as text where the
	/// type converts to and from text, else in its XML serialized form, so Get returns a value of
	/// the type that was set. Changes stay in memory until <see cref="Save"/>.
	/// </summary>
	public class XmlSettingsFile
	{
		private const string RootElement = "settings";
		private const string SettingElement = "setting";
		private const string KeyAttribute = "key";
		private const string TypeAttribute = "type";

		/// <summary>
		/// The type attribute of a setting stored with <see cref="SetXml"/>.
		/// </summary>
		private const string XmlType = "xml";

		private readonly Dictionary<string, XmlElement> _settings = new Dictionary<string, XmlElement>();
		private XmlDocument _document;

		public event SettingChangedEventHandler SettingChanged;

		/// <summary>
		/// Reads the file at <paramref name="path"/> if it exists.
		/// </summary>
		public XmlSettingsFile(string path)
		{
			SettingsFile = new FileInfo(path);
			Load();
		}

		public FileInfo SettingsFile { get; private set; }

		/// <summary>
		/// The value set under <paramref name="key"/>, or null when there is none or it can no
		/// longer be read.
		/// </summary>
		public object Get(string key)
		{
			XmlElement setting;
			if (key == null || !_settings.TryGetValue(key, out setting))
			{
				return null;
			}
			string typeName = setting.GetAttribute(TypeAttribute);
			Type type = typeName == XmlType ? null : Type.GetType(typeName, false);
			if (type == null)
			{
				return null;
			}
			try
			{
				TypeConverter converter = TypeDescriptor.GetConverter(type);
				if (IsText(type, converter))
				{
					return converter.ConvertFromInvariantString(setting.InnerText);
				}
				XmlElement serialized = FirstElement(setting);
				return serialized == null ? null : new XmlSerializer(type).Deserialize(new XmlNodeReader(serialized));
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Sets the value under <paramref name="key"/>; null removes it.
		/// </summary>
		public void Set(string key, object data)
		{
			if (data == null)
			{
				Remove(key);
				return;
			}
			Type type = data.GetType();
			XmlElement setting = CreateSetting(key, type.AssemblyQualifiedName);
			TypeConverter converter = TypeDescriptor.GetConverter(type);
			if (IsText(type, converter))
			{
				setting.InnerText = converter.ConvertToInvariantString(data);
			}
			else
			{
				XmlDocument serialized = new XmlDocument();
				using (XmlWriter writer = serialized.CreateNavigator().AppendChild())
				{
					new XmlSerializer(type).Serialize(writer, data);
				}
				setting.AppendChild(_document.ImportNode(serialized.DocumentElement, true));
			}
			Store(key, setting);
		}

		public void Remove(string key)
		{
			XmlElement setting;
			if (key != null && _settings.TryGetValue(key, out setting))
			{
				_settings.Remove(key);
				setting.ParentNode.RemoveChild(setting);
				OnSettingChanged(key);
			}
		}

		/// <summary>
		/// The element stored with <see cref="SetXml"/> under <paramref name="key"/>, or null.
		/// </summary>
		public XmlElement GetXml(string key)
		{
			XmlElement setting;
			if (key == null || !_settings.TryGetValue(key, out setting) || setting.GetAttribute(TypeAttribute) != XmlType)
			{
				return null;
			}
			return FirstElement(setting);
		}

		/// <summary>
		/// Stores a copy of <paramref name="xml"/> under <paramref name="key"/>; null removes it.
		/// </summary>
		public void SetXml(string key, XmlElement xml)
		{
			if (xml == null)
			{
				Remove(key);
				return;
			}
			XmlElement setting = CreateSetting(key, XmlType);
			setting.AppendChild(_document.ImportNode(xml, true));
			Store(key, setting);
		}

		/// <summary>
		/// Reads the file again, dropping changes not saved. A missing or unreadable file gives no settings.
		/// </summary>
		public void Load()
		{
			_settings.Clear();
			_document = new XmlDocument();
			SettingsFile.Refresh();
			if (SettingsFile.Exists)
			{
				try
				{
					_document.Load(SettingsFile.FullName);
				}
				catch (XmlException)
				{
					_document = new XmlDocument();
				}
			}
			if (_document.DocumentElement == null || _document.DocumentElement.Name != RootElement)
			{
				_document = new XmlDocument();
				_document.AppendChild(_document.CreateElement(RootElement));
			}
			foreach (XmlNode node in _document.DocumentElement.ChildNodes)
			{
				XmlElement setting = node as XmlElement;
				if (setting != null && setting.Name == SettingElement && setting.HasAttribute(KeyAttribute))
				{
					_settings[setting.GetAttribute(KeyAttribute)] = setting;
				}
			}
		}

		/// <summary>
		/// Writes the settings to the file, creating its folder if need be.
		/// </summary>
		public void Save()
		{
			if (SettingsFile.Directory != null && !SettingsFile.Directory.Exists)
			{
				SettingsFile.Directory.Create();
			}
			_document.Save(SettingsFile.FullName);
			SettingsFile.Refresh();
		}

		/// <summary>
		/// Forgets all settings and deletes the file.
		/// </summary>
		public void Cleanup()
		{
			List<string> keys = new List<string>(_settings.Keys);
			SettingsFile.Refresh();
			if (SettingsFile.Exists)
			{
				SettingsFile.Delete();
			}
			Load();
			foreach (string key in keys)
			{
				OnSettingChanged(key);
			}
		}

		protected virtual void OnSettingChanged(string key)
		{
			SettingChanged?.Invoke(key);
		}

		private XmlElement CreateSetting(string key, string typeName)
		{
			if (key == null)
			{
				throw new ArgumentNullException(nameof(key));
			}
			XmlElement setting = _document.CreateElement(SettingElement);
			setting.SetAttribute(KeyAttribute, key);
			setting.SetAttribute(TypeAttribute, typeName);
			return setting;
		}

		private void Store(string key, XmlElement setting)
		{
			XmlElement old;
			if (_settings.TryGetValue(key, out old))
			{
				bool unchanged = old.OuterXml == setting.OuterXml;
				_document.DocumentElement.ReplaceChild(setting, old);
				_settings[key] = setting;
				if (unchanged)
				{
					return;
				}
			}
			else
			{
				_document.DocumentElement.AppendChild(setting);
				_settings[key] = setting;
			}
			OnSettingChanged(key);
		}

		private static bool IsText(Type type, TypeConverter converter)
		{
			return type.IsPrimitive || type.IsEnum || type == typeof(string)
			       || (converter.GetType() != typeof(TypeConverter) && converter.CanConvertFrom(typeof(string)) && converter.CanConvertTo(typeof(string)));
		}

		private static XmlElement FirstElement(XmlElement parent)
		{
			foreach (XmlNode child in parent.ChildNodes)
			{
				XmlElement element = child as XmlElement;
				if (element != null)
				{
					return element;
				}
			}
			return null;
		}
	}
}
