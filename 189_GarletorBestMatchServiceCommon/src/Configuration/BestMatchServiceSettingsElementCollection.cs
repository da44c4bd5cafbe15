/*
 * Holds name/value settings read from setting child elements, keyed by each entry's Name, and
 * allows changes after loading through its indexers and AddSetting.
 */
namespace Garletor.BestMatchService.Common.Configuration
{
    using System.Configuration;

    public class BestMatchServiceSettingsElementCollection : ConfigurationElementCollection
    {
        public BestMatchServiceSettingsElementCollection()
        {
            // The config file lists entries with setting tags instead of the default add tag.
            this.AddElementName = "setting";
        }

        /// <summary>
        /// The map type lets the file use add, remove and clear directives for entries.
        /// </summary>
        public override ConfigurationElementCollectionType CollectionType =>
            ConfigurationElementCollectionType.AddRemoveClearMap;

        public new BestMatchServiceSettingsElement this[int index]
        {
            get
            {
                return (BestMatchServiceSettingsElement)this.BaseGet(index);
            }

            set
            {
                // Replaces in place: any element at this position is removed first, then the new
                // one is inserted at the same index.
                if (this.BaseGet(index) != null)
                {
                    this.BaseRemoveAt(index);
                }

                this.BaseAdd(index, value);
            }
        }

        public new BestMatchServiceSettingsElement this[string key]
        {
            get
            {
                return (BestMatchServiceSettingsElement)this.BaseGet(key);
            }

            set
            {
                // Removing an entry with the same Name first avoids a duplicate key; the new entry
                // is appended, so its position can change.
                if (this.BaseGet(key) != null)
                {
                    this.BaseRemove(key);
                }

                this.BaseAdd(value);
            }
        }

        /// <summary>
        /// Returning false lets AddSetting and the setters modify a collection loaded from a file.
        /// </summary>
        public override bool IsReadOnly()
        {
            return false;
        }

        public void AddSetting(string name, string value)
        {
            var element = this.CreateNewElement() as BestMatchServiceSettingsElement;
            // ReSharper disable once PossibleNullReferenceException
            element.Name = name;
            element.Value = value;
            // Going through the key indexer means an existing name is overwritten rather than
            // rejected.
            this[name] = element;
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new BestMatchServiceSettingsElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((BestMatchServiceSettingsElement)element).Name;
        }
    }
}
