/*
 * Holds one group's setting values and announces changes to them. Once a bundle attaches the
 * group, its values dictionary is the same object the bundle stores and serializes, so writes
 * through the group land in the bundle directly. Reads fall back up the bundle's parent chain and
 * then to the setting's or group's default. BeginEdit and EndEdit batch change events, and
 * CancelEdit restores the snapshot taken at the outermost BeginEdit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Garletor.Core.Settings.Implementation;

namespace Garletor.Core.Settings
{
    /// <summary>
    /// A settings group. Derived groups give typed access to their settings and their defaults (<see cref="GetDefaultValue"/>);
    /// the values are kept by the bundle, which hands out one instance of a group for its id.
    /// </summary>
    public class SettingsGroup : ISettingsGroup
    {
        private SettingsBundle _bundle;
        /// <summary>
        /// Attach replaces this dictionary; until then the group keeps values of its own and has no
        /// bundle to inherit from.
        /// </summary>
        private Dictionary<string, object> _values = new Dictionary<string, object>();
        private int _editLevel;
        private readonly List<string> _pendingChanges = new List<string>();
        private Dictionary<string, object> _valuesBeforeEdit;

        public SettingsGroup()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<SettingsChangedEventArgs> SettingsChanged;

        public string Id { get; private set; }

        public ISettingsBundle SettingsBundle => _bundle;

        internal void Attach(SettingsBundle bundle, string id, Dictionary<string, object> values)
        {
            _bundle = bundle;
            Id = id;
            _values = values;
        }

        public Setting<T> GetSetting<T>(string id) => new Setting<T>(this, id, false, default(T));

        public Setting<T> GetSetting<T>(string id, T defaultValue) => new Setting<T>(this, id, true, defaultValue);

        public bool GetSetting<T>(string id, out T value) => TryGetValue(id, out value);

        public bool ContainsSetting(string id) => id != null && _values.ContainsKey(id);

        public void RemoveSetting(string id)
        {
            // Nothing is announced when the setting was not set in this group.
            if (id != null && _values.Remove(id))
            {
                OnChanged(id);
            }
        }

        public IEnumerable<string> GetSettingIds() => _values.Keys.ToList();

        public void Reset()
        {
            // The ids are copied before Clear so each removed setting can still be announced; an
            // empty group raises nothing.
            var ids = _values.Keys.ToList();
            _values.Clear();
            foreach (var id in ids)
            {
                OnChanged(id);
            }
        }

        public void BeginEdit()
        {
            if (_editLevel == 0)
            {
                // Only the outermost BeginEdit takes the snapshot, and nested calls only raise the
                // level, so CancelEdit returns to the state before the first call.
                _valuesBeforeEdit = _values.ToDictionary(pair => pair.Key, pair => SettingValueConverter.Copy(pair.Value));
            }
            _editLevel++;
        }

        /// <summary>
        /// Ends editing and puts back the values the group held when editing began; the settings changed
        /// meanwhile are announced with their old values.
        /// </summary>
        public void CancelEdit()
        {
            if (_editLevel == 0)
            {
                return;
            }
            // Cancelling ends every nesting level at once, not only the innermost one.
            _editLevel = 0;
            // The shared dictionary is cleared and refilled rather than replaced, because the
            // bundle holds this same object and would otherwise keep the edited values.
            _values.Clear();
            foreach (var pair in _valuesBeforeEdit)
            {
                _values[pair.Key] = pair.Value;
            }
            _valuesBeforeEdit = null;
            var changed = _pendingChanges.Distinct().ToList();
            _pendingChanges.Clear();
            if (changed.Count > 0)
            {
                RaiseChanged(changed);
            }
        }

        public void EndEdit()
        {
            if (_editLevel == 0)
            {
                return;
            }
            _editLevel--;
            if (_editLevel == 0)
            {
                _valuesBeforeEdit = null;
            }
            // Events wait for the outermost EndEdit; a setting changed several times while editing
            // is reported once.
            if (_editLevel == 0 && _pendingChanges.Count > 0)
            {
                var changed = _pendingChanges.Distinct().ToList();
                _pendingChanges.Clear();
                RaiseChanged(changed);
            }
        }

        public void ImportSettings(ISettingsGroup otherGroup)
        {
            // Only another SettingsGroup is read, so other ISettingsGroup types import nothing;
            // settings already here but absent from the source stay, which is why AddSettingsGroup
            // resets first.
            if (otherGroup is SettingsGroup other)
            {
                foreach (var id in other.GetSettingIds())
                {
                    _values[id] = SettingValueConverter.Copy(other._values[id]);
                    OnChanged(id);
                }
            }
        }

        /// <summary>
        /// The default value of a setting that is set nowhere; null unless a derived group says otherwise.
        /// </summary>
        protected virtual object GetDefaultValue(string settingId) => null;

        internal object GetDefaultValueInternal(string settingId) => GetDefaultValue(settingId);

        internal bool TryGetValue<T>(string id, out T value)
        {
            if (id != null && _values.TryGetValue(id, out var raw))
            {
                // Stored values may still be in their serialized form, such as a StoredXmlValue,
                // so they are converted on each read rather than cached.
                value = _bundle != null ? _bundle.ConvertValue<T>(raw) : SettingValueConverter.Convert<T>(raw);
                return true;
            }
            // The nearest bundle up the parents that holds the group looks further up itself; bundles between that
            // do not hold it pass the lookup on.
            for (var parent = _bundle?.Parent; parent != null; parent = parent.Parent)
            {
                if (parent.ContainsSettingsGroup(Id))
                {
                    return parent.GetSettingsGroup(Id).GetSetting(id, out value);
                }
            }
            value = default(T);
            return false;
        }

        internal void SetValue<T>(string id, T value)
        {
            // The value is stored as given, and a change is announced even when it equals the old
            // one.
            _values[id] = value;
            OnChanged(id);
        }

        internal IDictionary<string, object> Values => _values;

        private void OnChanged(string id)
        {
            // While editing, ids are only queued, and EndEdit or CancelEdit raises them.
            if (_editLevel > 0)
            {
                _pendingChanges.Add(id);
                return;
            }
            RaiseChanged(new[] { id });
        }

        private void RaiseChanged(IList<string> ids)
        {
            // Each id gets its own PropertyChanged, then a single SettingsChanged carries all of
            // them.
            foreach (var id in ids)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(id));
            }
            SettingsChanged?.Invoke(this, new SettingsChangedEventArgs(ids));
        }
    }
}
