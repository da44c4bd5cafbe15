/*
 * Holds configuration entries written as setting elements, each keyed by its Name, and lets code
 * add or replace entries at runtime. A new entry with an existing name replaces the old one.
 */
using System.Configuration;

namespace Garletor.LanguageCloud.Common.Configuration
{
    public class LanguageCloudSettingsElementCollection : ConfigurationElementCollection
    {
        public LanguageCloudSettingsElementCollection()
        {
            // Entries in the config file are written as setting elements rather than the default
            // add elements.
            AddElementName = "setting";
        }

		public override ConfigurationElementCollectionType CollectionType
		{
			get
			{
				return ConfigurationElementCollectionType.AddRemoveClearMap;
			}
		}

		public LanguageCloudSettingsElement this[int index]
		{
			get
			{
				return (LanguageCloudSettingsElement)BaseGet(index);
			}
			set
			{
				if (BaseGet(index) != null)
				{
					// The old element at this position is removed first so the new one takes its
					// slot.
					BaseRemoveAt(index);
				}
				BaseAdd(index, value);
			}
		}

		public new LanguageCloudSettingsElement this[string key]
		{
			get
			{
				return (LanguageCloudSettingsElement)BaseGet(key);
			}
			set
			{
				if (BaseGet(key) != null)
				{
					BaseRemove(key);
				}
				// After a removal, the replacement is added by key, not put back at the old
				// position.
				BaseAdd(value);
			}
		}

		public override bool IsReadOnly()
		{
			// Returning false lets AddSetting and both setters change the collection after it is
			// loaded.
			return false;
		}

		public void AddSetting(string name, string value)
		{
			LanguageCloudSettingsElement setting = CreateNewElement() as LanguageCloudSettingsElement;
			setting.Name = name;
			setting.Value = value;
			this[name] = setting;
		}

		protected override ConfigurationElement CreateNewElement()
		{
			return new LanguageCloudSettingsElement();
		}

		protected override object GetElementKey(ConfigurationElement element)
		{
			return ((LanguageCloudSettingsElement)element).Name;
		}
	}
}
