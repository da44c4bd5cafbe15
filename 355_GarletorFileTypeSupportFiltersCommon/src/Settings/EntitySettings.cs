using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Common.Settings
{
    /// <summary>
    /// The entity sets of a file type and, in each, which entities are read and written. A file type
    /// gives its defaults as a function that switches sets and entities on or off.
    /// </summary>
    public class EntitySettings : FileTypeSettingsBase
    {
        private const string SettingSetActive = "EntitySet_{0}_Active";
        private const string SettingMapping = "EntitySet_{0}_{1}";

        private readonly bool _convertEntities;
        private readonly Action<Dictionary<string, EntitySet>> _setDefaults;

        public EntitySettings() : this(false, null)
        {
        }

        public EntitySettings(bool convertEntities, Action<Dictionary<string, EntitySet>> setDefaults)
        {
            _convertEntities = convertEntities;
            _setDefaults = setDefaults;
            ResetToDefaults();
        }

        /// <summary>
        /// Whether entities are converted at all; when off, no set's entities are read or written.
        /// </summary>
        public bool ConvertEntities { get; set; }

        public Dictionary<string, EntitySet> EntitySets { get; private set; }

        /// <summary>
        /// Sets an older file type definition gives over the defaults: a known set of the same name
        /// takes its on/off state, and its known entities take theirs. Applied when the settings are saved.
        /// </summary>
        public List<EntitySet> DefaultOverrides { get; set; }

        /// <summary>
        /// Sets whose entities an older file type definition takes out of the defaults: each known
        /// entity named is switched off. Applied when the settings are saved.
        /// </summary>
        public List<EntitySet> RemoveDefaultOverrides { get; set; }

        /// <summary>
        /// The mappings of the active sets that are on for reading (or writing).
        /// </summary>
        public IEnumerable<EntityMapping> ActiveMappings(bool forWriting)
        {
            if (!ConvertEntities)
            {
                return Enumerable.Empty<EntityMapping>();
            }
            return EntitySets.Values.Where(set => set.Active).SelectMany(set => set.Mappings)
                .Where(mapping => mapping.Active && (forWriting ? mapping.Write : mapping.Read));
        }

        public override void ResetToDefaults()
        {
            ConvertEntities = _convertEntities;
            EntitySets = EntitySetBuilder.BuildAll();
            _setDefaults?.Invoke(EntitySets);
            DefaultOverrides = new List<EntitySet>();
            RemoveDefaultOverrides = new List<EntitySet>();
        }

        /// <summary>
        /// Takes the older definition's overrides into the sets; sets and entities the file type
        /// does not know are left out.
        /// </summary>
        private void ApplyOverrides()
        {
            foreach (var overrideSet in DefaultOverrides ?? Enumerable.Empty<EntitySet>())
            {
                EntitySet set;
                if (!EntitySets.TryGetValue(overrideSet.Name ?? string.Empty, out set))
                {
                    continue;
                }
                set.Active = overrideSet.Active;
                foreach (var overrideMapping in overrideSet.Mappings ?? Enumerable.Empty<EntityMapping>())
                {
                    var mapping = set.Mappings.FirstOrDefault(m => m.Name == overrideMapping.Name);
                    if (mapping != null)
                    {
                        mapping.Active = overrideMapping.Active;
                    }
                }
            }
            foreach (var removeSet in RemoveDefaultOverrides ?? Enumerable.Empty<EntitySet>())
            {
                EntitySet set;
                if (!EntitySets.TryGetValue(removeSet.Name ?? string.Empty, out set))
                {
                    continue;
                }
                foreach (var removeMapping in removeSet.Mappings ?? Enumerable.Empty<EntityMapping>())
                {
                    var mapping = set.Mappings.FirstOrDefault(m => m.Name == removeMapping.Name);
                    if (mapping != null)
                    {
                        mapping.Active = false;
                    }
                }
            }
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            ResetToDefaults();
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            ConvertEntities = GetSettingFromSettingsGroup(group, "ConvertEntities", _convertEntities);
            foreach (var set in EntitySets.Values)
            {
                set.Active = GetSettingFromSettingsGroup(group, string.Format(SettingSetActive, set.Name), set.Active);
                foreach (var mapping in set.Mappings)
                {
                    var flags = GetSettingFromSettingsGroup(group, string.Format(SettingMapping, set.Name, mapping.Name), Flags(mapping));
                    mapping.Active = flags.Contains('A');
                    mapping.Read = flags.Contains('R');
                    mapping.Write = flags.Contains('W');
                }
            }
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            ApplyOverrides();
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            var defaults = new EntitySettings(_convertEntities, _setDefaults);
            UpdateSettingInSettingsGroup(group, "ConvertEntities", ConvertEntities, _convertEntities);
            foreach (var set in EntitySets.Values)
            {
                var defaultSet = defaults.EntitySets[set.Name];
                UpdateSettingInSettingsGroup(group, string.Format(SettingSetActive, set.Name), set.Active, defaultSet.Active);
                foreach (var mapping in set.Mappings)
                {
                    UpdateSettingInSettingsGroup(group, string.Format(SettingMapping, set.Name, mapping.Name), Flags(mapping), Flags(defaultSet[mapping.Name]));
                }
            }
        }

        private static string Flags(EntityMapping mapping)
        {
            return (mapping.Active ? "A" : "") + (mapping.Read ? "R" : "") + (mapping.Write ? "W" : "");
        }
    }
}
