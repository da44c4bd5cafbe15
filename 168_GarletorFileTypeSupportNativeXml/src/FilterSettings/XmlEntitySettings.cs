using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Common.Settings;

namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// The entity settings of the XML parser and writer, over the common entity settings: the
    /// active sets as this file type reads them, and loading a file type's sets over the defaults.
    /// </summary>
    public class XmlEntitySettings : Filters.Common.Settings.EntitySettings
    {
        public IEnumerable<EntitySet> ActiveEntitySets
        {
            get { return EntitySets.Values.Where(set => set.Active).Select(set => (EntitySet)set).ToList(); }
        }

        public static EntitySet CreateXMLDEFAULTEntitySet()
        {
            Filters.Common.Settings.EntitySet set = EntitySetBuilder.Build(EntitySetBuilder.WellKnownEntitySetNames.DefaultXMLEntitySet);
            set.Active = true;
            return set;
        }

        public void PopulateDefaultEntitySets()
        {
            ResetToDefaults();
        }

        public void ClearAllEntitySets()
        {
            EntitySets.Clear();
        }

        /// <summary>
        /// Takes over which sets and entities are on from the loaded sets; sets not loaded keep
        /// their defaults.
        /// </summary>
        public void OverrideDefaultSettings(Dictionary<string, Filters.Common.Settings.EntitySet> loadedSets)
        {
            foreach (Filters.Common.Settings.EntitySet loaded in loadedSets.Values)
            {
                Filters.Common.Settings.EntitySet set;
                if (!EntitySets.TryGetValue(loaded.Name, out set))
                {
                    EntitySets[loaded.Name] = loaded;
                    continue;
                }
                set.Active = loaded.Active;
                foreach (Filters.Common.Settings.EntityMapping loadedMapping in loaded.Mappings)
                {
                    Filters.Common.Settings.EntityMapping mapping = set.Mappings.FirstOrDefault(m => m.Name == loadedMapping.Name);
                    if (mapping != null)
                    {
                        mapping.Active = loadedMapping.Active;
                        mapping.Read = loadedMapping.Read;
                        mapping.Write = loadedMapping.Write;
                    }
                }
            }
        }
    }
}
