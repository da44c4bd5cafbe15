using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    /// <summary>
    /// A list that tells of its changes and is kept in a settings group. Items that are <see cref="ISerializableListItem"/>
    /// are written one by one (the list setting holds their count, item i writes under the list setting name followed by i);
    /// other lists are written as one value.
    /// </summary>
    [Serializable]
    public class ObservableList<T> : ObservableCollection<T>
    {
        private static readonly bool ItemsSerializeThemselves = typeof(ISerializableListItem).IsAssignableFrom(typeof(T));

        public ObservableList()
        {
        }

        public ObservableList(IEnumerable<T> items) : base(items ?? Enumerable.Empty<T>())
        {
        }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }

        /// <summary>
        /// The first item the predicate accepts, or the default.
        /// </summary>
        public T Find(Predicate<T> match) => this.FirstOrDefault(item => match(item));

        public List<T> ToList() => new List<T>(this);

        public void SaveToSettingsGroup(ISettingsGroup settingsGroup, string listSetting)
        {
            if (!ItemsSerializeThemselves)
            {
                settingsGroup.GetSetting<List<T>>(listSetting).Value = new List<T>(this);
                return;
            }
            ClearListItems(settingsGroup, listSetting);
            settingsGroup.GetSetting<int>(listSetting).Value = Count;
            for (var i = 0; i < Count; i++)
            {
                ((ISerializableListItem)this[i]).SaveToSettingsGroup(settingsGroup, listSetting + i);
            }
        }

        /// <summary>
        /// Adds the items kept in the group under the list setting (or in the group of a parent bundle).
        /// </summary>
        public void PopulateFromSettingsGroup(ISettingsGroup settingsGroup, string listSetting)
        {
            if (!settingsGroup.GetSetting<object>(listSetting, out _))
            {
                return;
            }
            if (!ItemsSerializeThemselves)
            {
                var items = settingsGroup.GetSetting<List<T>>(listSetting).Value;
                if (items != null)
                {
                    AddRange(items);
                }
                return;
            }
            var count = settingsGroup.GetSetting<int>(listSetting).Value;
            for (var i = 0; i < count; i++)
            {
                var item = Activator.CreateInstance<T>();
                ((ISerializableListItem)item).PopulateFromSettingsGroup(settingsGroup, listSetting + i);
                Add(item);
            }
        }

        private static void ClearListItems(ISettingsGroup settingsGroup, string listSetting)
        {
            if (!settingsGroup.GetSetting(listSetting, out int oldCount))
            {
                return;
            }
            for (var i = 0; i < oldCount; i++)
            {
                var item = (ISerializableListItem)Activator.CreateInstance<T>();
                item.ClearListItemSettings(settingsGroup, listSetting + i);
            }
        }
    }
}
