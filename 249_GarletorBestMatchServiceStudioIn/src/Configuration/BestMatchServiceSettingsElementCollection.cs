using System.Configuration;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Configuration
{
	/// <summary>
	/// Represents a collection of <see cref="BestMatchServiceSettingsElement"/> instances
	/// </summary>
	internal class BestMatchServiceSettingsElementCollection : ConfigurationElementCollection
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="BestMatchServiceSettingsElementCollection"/>
		/// </summary>
		public BestMatchServiceSettingsElementCollection()
        {
            // Child entries are written as "setting" elements instead of the default "add".
            AddElementName = "setting";
        }

		/// <inheritdoc/>
		public override ConfigurationElementCollectionType CollectionType => ConfigurationElementCollectionType.AddRemoveClearMap;

		/// <summary>
		/// Gets or sets the <see cref="BestMatchServiceSettingsElement"/> at the given index
		/// </summary>
        public BestMatchServiceSettingsElement this[int index]
        {
            // Indexes are positional and follow the order the elements were loaded or added.
            get => (BestMatchServiceSettingsElement)BaseGet(index);
            set
            {
                // An existing element at this index is removed first, so the new one takes its
                // slot instead of shifting it.
                if (BaseGet(index) != null)
                {
                    BaseRemoveAt(index);
                }

                BaseAdd(index, value);
            }
        }

		/// <summary>
		/// Gets or sets the <see cref="BestMatchServiceSettingsElement"/> by name.
		/// If an element does not exist with this name, this new setting is added.
		/// </summary>
        public new BestMatchServiceSettingsElement this[string key]
        {
            // Lookup is by setting name; a missing name returns null rather than throwing.
            get => (BestMatchServiceSettingsElement)BaseGet(key);
            set
            {
                // Removing any element with the same name before adding keeps names unique, so
                // assigning to an existing name replaces that setting.
                if (BaseGet(key) != null)
                {
                    BaseRemove(key);
                }

                BaseAdd(value);
            }
        }

		/// <inheritdoc/>
		public override bool IsReadOnly() => false;

		/// <summary>
		/// Add a new setting
		/// </summary>
		/// <param name="name">The setting name</param>
		/// <param name="value">The setting value</param>
		public void AddSetting(string name, string value)
        {
            // The new element goes through the name indexer, so a repeated name overwrites the
            // earlier value instead of adding a duplicate.
            var element = CreateNewElement() as BestMatchServiceSettingsElement;
            element.Name = name;
            element.Value = value;
            this[name] = element;
        }

		/// <inheritdoc/>
		protected override ConfigurationElement CreateNewElement()
        {
            return new BestMatchServiceSettingsElement();
        }

		/// <inheritdoc/>
		protected override object GetElementKey(ConfigurationElement element)
        {
            // The name is the map key used by the add, remove and clear directives in the config
            // file.
            return ((BestMatchServiceSettingsElement)element).Name;
        }
    }
}
