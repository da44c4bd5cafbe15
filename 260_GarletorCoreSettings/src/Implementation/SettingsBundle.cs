using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Core.Settings.Implementation
{
    /// <summary>
    /// A settings bundle kept in memory and serialized as XML by <see cref="SettingsUtil"/>. Its groups are looked up
    /// and added under a lock, as the automatic tasks read a project's settings from several threads at once.
    /// </summary>
    public class SettingsBundle : ISettingsBundle
    {
        private readonly Dictionary<string, Dictionary<string, object>> _groups = new Dictionary<string, Dictionary<string, object>>(StringComparer.Ordinal);
        private readonly Dictionary<string, ISettingsGroup> _instances = new Dictionary<string, ISettingsGroup>(StringComparer.Ordinal);

        public SettingsBundle(ISettingsBundle parent, bool isDefault)
        {
            Parent = parent;
            IsDefault = isDefault;
        }

        public ISettingsBundle Parent { get; }

        public bool IsDefault { get; }

        public bool IsEmpty
        {
            get { lock (_groups) return _groups.Values.All(g => g.Count == 0); }
        }

        public ISettingsGroup GetSettingsGroup(string id) => GetSettingsGroup<SettingsGroup>(id);

        public T GetSettingsGroup<T>() where T : ISettingsGroup, new() => GetSettingsGroup<T>(typeof(T).Name);

        public T GetSettingsGroup<T>(string id) where T : ISettingsGroup, new()
        {
            if (id == null)
            {
                throw new ArgumentNullException(nameof(id));
            }
            lock (_groups)
            {
                // One group object per id, so a change made through any handle raises the events every listener
                // subscribed to; a new one only when the type asked for is not the one held.
                if (!(_instances.TryGetValue(id, out var held) && held is T group))
                {
                    group = new T();
                }
                if (!(group is SettingsGroup settingsGroup))
                {
                    throw new InvalidOperationException("Settings group types must derive from SettingsGroup: " + typeof(T).FullName);
                }
                _instances[id] = group;
                settingsGroup.Attach(this, id, GetOrAddValues(id));
                return group;
            }
        }

        public bool ContainsSettingsGroup(string id)
        {
            lock (_groups) return id != null && _groups.ContainsKey(id);
        }

        public void RemoveSettingsGroup(string id)
        {
            if (id != null)
            {
                lock (_groups) _groups.Remove(id);
            }
        }

        public IEnumerable<string> GetSettingsGroupIds()
        {
            lock (_groups) return _groups.Keys.ToList();
        }

        public void AddSettingsGroup(ISettingsGroup settingsGroup)
        {
            if (settingsGroup == null)
            {
                throw new ArgumentNullException(nameof(settingsGroup));
            }
            if (ReferenceEquals(settingsGroup.SettingsBundle, this))
            {
                return;
            }
            var group = GetSettingsGroup(settingsGroup.Id ?? settingsGroup.GetType().Name);
            group.Reset();
            group.ImportSettings(settingsGroup);
        }

        public void Reset()
        {
            lock (_groups) _groups.Clear();
        }

        internal IEnumerable<KeyValuePair<string, Dictionary<string, object>>> Groups => _groups;

        internal Dictionary<string, object> GetOrAddValues(string groupId)
        {
            lock (_groups)
            {
                if (!_groups.TryGetValue(groupId, out var values))
                {
                    values = new Dictionary<string, object>(StringComparer.Ordinal);
                    _groups.Add(groupId, values);
                }
                return values;
            }
        }

        /// <summary>
        /// Converts a stored value to the type asked for.
        /// </summary>
        internal virtual T ConvertValue<T>(object raw) => SettingValueConverter.Convert<T>(raw);
    }
}
