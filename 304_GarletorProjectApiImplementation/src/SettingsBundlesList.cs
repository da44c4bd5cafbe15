using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// The settings bundles of a project or template, kept in its XML as one element each and
    /// opened as <see cref="ISettingsBundle"/> objects on first use. Opened bundles are written
    /// back by <see cref="Save"/>.
    /// </summary>
    public class SettingsBundlesList : ISettingsBundlesList
    {
        private readonly List<Xml.SettingsBundle> _xmlSettingsBundles;
        private readonly Dictionary<Guid, ISettingsBundle> _cache = new Dictionary<Guid, ISettingsBundle>();

        public SettingsBundlesList(List<Xml.SettingsBundle> xmlSettingsBundles)
        {
            _xmlSettingsBundles = xmlSettingsBundles ?? new List<Xml.SettingsBundle>();
        }

        internal List<Xml.SettingsBundle> XmlSettingsBundles
        {
            get { return _xmlSettingsBundles; }
        }

        /// <summary>
        /// The bundle with the id, inheriting nothing.
        /// </summary>
        public ISettingsBundle GetSettingsBundle(Guid guid)
        {
            return GetSettingsBundle(guid, null);
        }

        public void AddSettingsBundle(Guid guid, ISettingsBundle settingsBundle)
        {
            if (ContainsSettingsBundle(guid))
            {
                throw new ProjectApiException("A settings bundle with the id " + guid + " is already in the list.");
            }
            Xml.SettingsBundle xmlBundle = new Xml.SettingsBundle();
            xmlBundle.Guid = guid;
            _xmlSettingsBundles.Add(xmlBundle);
            _cache[guid] = settingsBundle;
            Write(xmlBundle, settingsBundle);
        }

        public bool ContainsSettingsBundle(Guid guid)
        {
            return _xmlSettingsBundles.Any(b => b.Guid == guid);
        }

        /// <summary>
        /// A list holding copies of the given bundles under new ids; <paramref name="mappedGuids"/>
        /// receives the new id of each copied one.
        /// </summary>
        public ISettingsBundlesList Copy(List<Guid> settingsBundleGuids, Dictionary<Guid, Guid> mappedGuids)
        {
            Save();
            List<Xml.SettingsBundle> copies = new List<Xml.SettingsBundle>();
            foreach (Guid guid in settingsBundleGuids)
            {
                Xml.SettingsBundle source = Find(guid);
                if (source == null)
                {
                    continue;
                }
                Xml.SettingsBundle copy = new Xml.SettingsBundle();
                copy.Guid = Guid.NewGuid();
                copy.Any = source.Any == null ? null : (XmlElement)source.Any.CloneNode(true);
                copies.Add(copy);
                if (mappedGuids != null)
                {
                    mappedGuids[guid] = copy.Guid;
                }
            }
            return new SettingsBundlesList(copies);
        }

        public void DiscardCachedSettingsBundle(Guid guid)
        {
            _cache.Remove(guid);
        }

        /// <summary>
        /// The bundle with the id, inheriting from <paramref name="parent"/>; a bundle not in the
        /// list yet is created empty and added. The list is read and added to under a lock, as the
        /// automatic tasks read a project's settings from several threads at once.
        /// </summary>
        public ISettingsBundle GetSettingsBundle(Guid guid, ISettingsBundle parent)
        {
            lock (_xmlSettingsBundles)
            {
                ISettingsBundle bundle;
                if (_cache.TryGetValue(guid, out bundle) && bundle.Parent == parent)
                {
                    return bundle;
                }
                Xml.SettingsBundle xmlBundle = Find(guid);
                if (xmlBundle == null)
                {
                    xmlBundle = new Xml.SettingsBundle();
                    xmlBundle.Guid = guid;
                    _xmlSettingsBundles.Add(xmlBundle);
                }
                bundle = Read(xmlBundle, parent);
                _cache[guid] = bundle;
                return bundle;
            }
        }

        /// <summary>
        /// Puts the settings of another bundle under the id, replacing what was there.
        /// </summary>
        public void ImportSettingsBundle(Guid guid, ISettingsBundle settingsBundle)
        {
            Xml.SettingsBundle xmlBundle = Find(guid);
            if (xmlBundle == null)
            {
                AddSettingsBundle(guid, settingsBundle);
                return;
            }
            Write(xmlBundle, settingsBundle);
            _cache.Remove(guid);
        }

        public void RemoveSettingsBundle(Guid guid)
        {
            _xmlSettingsBundles.RemoveAll(b => b.Guid == guid);
            _cache.Remove(guid);
        }

        /// <summary>
        /// Writes the opened bundles back into their XML elements.
        /// </summary>
        public void Save()
        {
            foreach (KeyValuePair<Guid, ISettingsBundle> entry in _cache)
            {
                Xml.SettingsBundle xmlBundle = Find(entry.Key);
                if (xmlBundle != null)
                {
                    Write(xmlBundle, entry.Value);
                }
            }
        }

        public void SaveAndClearCache()
        {
            Save();
            _cache.Clear();
        }

        private Xml.SettingsBundle Find(Guid guid)
        {
            return _xmlSettingsBundles.FirstOrDefault(b => b.Guid == guid);
        }

        private static ISettingsBundle Read(Xml.SettingsBundle xmlBundle, ISettingsBundle parent)
        {
            if (xmlBundle.Any == null)
            {
                return SettingsUtil.CreateSettingsBundle(parent);
            }
            using (XmlReader reader = new XmlNodeReader(xmlBundle.Any))
            {
                return SettingsUtil.DeserializeSettingsBundle(reader, parent);
            }
        }

        private static void Write(Xml.SettingsBundle xmlBundle, ISettingsBundle bundle)
        {
            XmlDocument document = new XmlDocument();
            using (XmlWriter writer = document.CreateNavigator().AppendChild())
            {
                SettingsUtil.SerializeSettingsBundle(writer, bundle);
            }
            xmlBundle.Any = document.DocumentElement;
        }
    }
}
