using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.Core.Settings.Implementation.Json;

namespace Garletor.FileTypeSupport.Framework.Core.Settings.Serialization
{
    /// <summary>
    /// File type settings that read and write their values by name (<see cref="ISettingsClass"/>). In a JSON settings bundle
    /// they are kept as one object named by <see cref="SettingName"/>; in other bundles as settings of the configuration's group.
    /// </summary>
    public abstract class AbstractSettingsClass : FileTypeSettingsBase, ISettingsClass, ICloneable, IEquatable<ISettingsClass>
    {
        /// <summary>
        /// The name the settings are kept under in a JSON bundle.
        /// </summary>
        public abstract string SettingName { get; }

        public abstract void Read(IValueGetter valueGetter);

        public abstract void Save(IValueProcessor valueProcessor);

        public abstract object Clone();

        public abstract bool Equals(ISettingsClass other);

        public override bool Equals(object obj) => obj is ISettingsClass other && Equals(other);

        public override int GetHashCode() => SettingName?.GetHashCode() ?? 0;

        /// <summary>
        /// True when the settings name file types that process embedded content.
        /// </summary>
        protected virtual bool HasEmbeddedContentProcessorIds => false;

        protected virtual IEnumerable<string> GetEmbeddedContentProcessorIds() => Enumerable.Empty<string>();

        /// <summary>
        /// The file types the settings name for embedded content (none unless <see cref="HasEmbeddedContentProcessorIds"/>).
        /// </summary>
        public IEnumerable<string> EmbeddedContentProcessorIds => HasEmbeddedContentProcessorIds ? GetEmbeddedContentProcessorIds() : Enumerable.Empty<string>();

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            Read(SettingsValueStore.For(settingsBundle, fileTypeConfigurationId, SettingName, false));
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var store = SettingsValueStore.For(settingsBundle, fileTypeConfigurationId, SettingName, false);
            Save(store);
            store.Commit();
        }

        public override void SaveDefaultsToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var defaults = (AbstractSettingsClass)Clone();
            defaults.ResetToDefaults();
            var store = SettingsValueStore.For(settingsBundle, fileTypeConfigurationId, SettingName, true);
            defaults.Save(store);
            store.Commit();
        }
    }
}
