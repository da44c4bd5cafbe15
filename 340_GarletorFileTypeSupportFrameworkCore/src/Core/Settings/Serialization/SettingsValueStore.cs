/*
 * Reads and writes the named values of settings classes in one of two layouts, chosen by For from
 * the kind of bundle. A caller gets a store from For and passes it to a settings class's Read or
 * Save. When writing to a JSON bundle, the caller must then call Commit, because JsonObjectStore
 * edits only a private copy of the object until then. Process compares each value with its default
 * and, unless KeepDefaults is set, removes the name instead of writing the value. Lists of
 * settings classes recurse: each item is read or saved through its own nested store, either a
 * prefixed GroupStore or a JsonObjectStore over one array element.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.Core.Settings.Implementation.Json;
using Newtonsoft.Json.Linq;

namespace Garletor.FileTypeSupport.Framework.Core.Settings.Serialization
{
    /// <summary>
    /// Reads and writes setting values by name for <see cref="ISettingsClass"/>: in a settings group (a list of settings classes
    /// as a count under its name, item i under the name followed by i and a dot), or in a JSON object (a list as an array).
    /// </summary>
    internal abstract class SettingsValueStore : IValueGetter, IValueProcessor
    {
        protected SettingsValueStore(bool keepDefaults)
        {
            KeepDefaults = keepDefaults;
        }

        /// <summary>
        /// True to write values also when they equal their defaults.
        /// </summary>
        protected bool KeepDefaults { get; }

        /// <summary>
        /// A JsonSettingsBundle gets a JsonObjectStore that keeps every value inside one JObject
        /// setting named settingName. Any other bundle gets a GroupStore with an empty prefix that
        /// keeps each value as its own setting, so settingName is not used there.
        /// </summary>
        public static SettingsValueStore For(ISettingsBundle bundle, string groupId, string settingName, bool keepDefaults)
        {
            var group = bundle.GetSettingsGroup(groupId);
            if (bundle is JsonSettingsBundle)
            {
                return new JsonObjectStore(group, settingName, keepDefaults);
            }
            return new GroupStore(group, string.Empty, keepDefaults);
        }

        public abstract T GetValue<T>(string name, T defaultValue);

        /// <summary>
        /// A string list is read as one plain value rather than as a composite list, so it goes
        /// through GetValue with List&lt;string&gt; as the type.
        /// </summary>
        public List<string> GetStringList(string name, List<string> defaultValue) => GetValue(name, defaultValue);

        public abstract List<T> GetCompositeList<T>(string name, List<T> defaultValue) where T : ISettingsClass, new();

        public void Process<T>(string name, T value, T defaultValue)
        {
            // When defaults are not kept, a value equal to its default removes any entry stored
            // earlier, so a later Read falls back to the default instead of finding a stale value.
            if (!KeepDefaults && AreEqual(value, defaultValue))
            {
                Remove(name);
                return;
            }
            Set(name, value);
        }

        public void Process<T>(string name, List<T> value, List<T> defaultValue) where T : ISettingsClass, new()
        {
            if (!KeepDefaults && AreEqual(value, defaultValue))
            {
                Remove(name);
                return;
            }
            // A null list that differs from its default is written as an empty list, so the stored
            // count or array is empty rather than null.
            SetCompositeList(name, value ?? new List<T>());
        }

        /// <summary>
        /// Writes what was processed to the bundle.
        /// </summary>
        public virtual void Commit()
        {
        }

        protected abstract void Set<T>(string name, T value);

        protected abstract void SetCompositeList<T>(string name, List<T> value) where T : ISettingsClass, new();

        protected abstract void Remove(string name);

        /// <summary>
        /// Collections other than strings are compared item by item in order, so [a, b] matches a
        /// separate list [a, b] but not [b, a]. Everything else, including a null list against a
        /// non-null default, uses the type's default equality comparer.
        /// </summary>
        private static bool AreEqual<T>(T value, T defaultValue)
        {
            if (value is System.Collections.IEnumerable values && !(value is string) && defaultValue is System.Collections.IEnumerable defaults)
            {
                return values.Cast<object>().SequenceEqual(defaults.Cast<object>());
            }
            return EqualityComparer<T>.Default.Equals(value, defaultValue);
        }

        /// <summary>
        /// Keeps each value as its own setting named by the prefix plus the name. A list item's
        /// values use the list name, the index and a dot as their prefix, so with an empty prefix
        /// item 2 of "Rules" stores its "Name" as "Rules2.Name".
        /// </summary>
        private sealed class GroupStore : SettingsValueStore
        {
            private readonly ISettingsGroup _group;
            private readonly string _prefix;

            public GroupStore(ISettingsGroup group, string prefix, bool keepDefaults) : base(keepDefaults)
            {
                _group = group;
                _prefix = prefix;
            }

            public override T GetValue<T>(string name, T defaultValue)
            {
                return _group.GetSetting(_prefix + name, out T value) ? value : defaultValue;
            }

            public override List<T> GetCompositeList<T>(string name, List<T> defaultValue)
            {
                // The count setting under the list's own name marks that the list exists. Without
                // it the default list is returned, while a stored count of zero gives an empty
                // list.
                if (!_group.GetSetting(_prefix + name, out int count))
                {
                    return defaultValue;
                }
                var result = new List<T>();
                for (var i = 0; i < count; i++)
                {
                    var item = new T();
                    // Each item starts from its defaults before Read, so values missing under its
                    // prefixed keys keep their defaults.
                    item.ResetToDefaults();
                    item.Read(new GroupStore(_group, ItemPrefix(name, i), KeepDefaults));
                    result.Add(item);
                }
                return result;
            }

            protected override void Set<T>(string name, T value)
            {
                _group.GetSetting<T>(_prefix + name).Value = value;
            }

            protected override void SetCompositeList<T>(string name, List<T> value)
            {
                // Old entries under this name are removed first, including item settings of a
                // longer earlier list, so a shorter list leaves no stale items behind.
                Remove(name);
                _group.GetSetting<int>(_prefix + name).Value = value.Count;
                for (var i = 0; i < value.Count; i++)
                {
                    // Items are saved with defaults kept, so every item value is written under its
                    // prefix even when it equals its default.
                    value[i].Save(new GroupStore(_group, ItemPrefix(name, i), true));
                }
            }

            protected override void Remove(string name)
            {
                var key = _prefix + name;
                var itemPrefix = key;
                // The matching ids are copied with ToList before any is removed, so removing
                // settings does not change the sequence being enumerated.
                foreach (var id in _group.GetSettingIds().Where(id => id == key || IsItemKey(id, itemPrefix)).ToList())
                {
                    _group.RemoveSetting(id);
                }
            }

            private string ItemPrefix(string name, int index) => _prefix + name + index + ".";

            /// <summary>
            /// An id belongs to the list when, after the list key, it has one or more digits and
            /// then a dot. For "Rules", both "Rules0.Name" and "Rules12.X" match, but "Rules.Name"
            /// and "RulesX.Name" do not.
            /// </summary>
            private static bool IsItemKey(string id, string listKey)
            {
                if (!id.StartsWith(listKey, System.StringComparison.Ordinal))
                {
                    return false;
                }
                var rest = id.Substring(listKey.Length);
                var dot = rest.IndexOf('.');
                return dot > 0 && rest.Substring(0, dot).All(char.IsDigit);
            }
        }

        /// <summary>
        /// Keeps values as properties of one JObject. The top-level store works on a deep clone of
        /// the stored object and writes it back only in Commit. Stores made for list items share
        /// one element object of the array and have no group, so their Commit does nothing.
        /// </summary>
        private sealed class JsonObjectStore : SettingsValueStore
        {
            private readonly ISettingsGroup _group;
            private readonly string _settingName;
            private readonly JObject _values;

            public JsonObjectStore(ISettingsGroup group, string settingName, bool keepDefaults) : this(keepDefaults)
            {
                _group = group;
                _settingName = settingName;
                // A missing or null stored object starts as an empty one; the deep clone keeps
                // edits away from the stored setting until Commit.
                _values = group.GetSetting(settingName, out JObject existing) && existing != null ? (JObject)existing.DeepClone() : new JObject();
            }

            private JsonObjectStore(JObject values, bool keepDefaults) : this(keepDefaults)
            {
                _values = values;
            }

            private JsonObjectStore(bool keepDefaults) : base(keepDefaults)
            {
            }

            public override T GetValue<T>(string name, T defaultValue)
            {
                var token = _values[name];
                // A missing property or an explicit JSON null yields the default; any other token
                // is converted with ToObject.
                return token == null || token.Type == JTokenType.Null ? defaultValue : token.ToObject<T>();
            }

            public override List<T> GetCompositeList<T>(string name, List<T> defaultValue)
            {
                // A property that is missing or is not an array gives the default list. Array
                // elements that are not objects are skipped, so the result can be shorter than the
                // array.
                if (!(_values[name] is JArray array))
                {
                    return defaultValue;
                }
                var result = new List<T>();
                foreach (var itemObject in array.OfType<JObject>())
                {
                    var item = new T();
                    item.ResetToDefaults();
                    item.Read(new JsonObjectStore(itemObject, KeepDefaults));
                    result.Add(item);
                }
                return result;
            }

            protected override void Set<T>(string name, T value)
            {
                // A null value is stored as an explicit JSON null, which GetValue reads back as
                // the default.
                _values[name] = value == null ? JValue.CreateNull() : JToken.FromObject(value);
            }

            protected override void SetCompositeList<T>(string name, List<T> value)
            {
                var array = new JArray();
                foreach (var item in value)
                {
                    var itemObject = new JObject();
                    // Each item is written into a fresh object with its defaults kept, and the new
                    // array then replaces the whole old property.
                    item.Save(new JsonObjectStore(itemObject, true));
                    array.Add(itemObject);
                }
                _values[name] = array;
            }

            protected override void Remove(string name)
            {
                _values.Remove(name);
            }

            public override void Commit()
            {
                if (_group != null)
                {
                    // Only the top-level store has a group; it assigns the edited object to the
                    // setting named when the store was created.
                    _group.GetSetting<JObject>(_settingName).Value = _values;
                }
            }
        }
    }
}
