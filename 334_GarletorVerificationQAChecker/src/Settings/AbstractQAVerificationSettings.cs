using System.Collections.Generic;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.Verification.QAChecker.Settings
{
    /// <summary>
    /// One section of the QA checker's settings (exclusions, punctuation, numbers, ...): plain values the pages and the
    /// checks read, kept in the QA checker's settings group (<see cref="SettingsConstants.QASettingsGroupId"/>) of a
    /// settings bundle, each under its property's name. A value equal to its default is not written, so it comes from
    /// the bundle's parent (the template's or the program's settings) where that holds one. The settings pages give
    /// their bundle as their untyped data source, hence the overloads that take it as an object.
    /// </summary>
    public abstract class AbstractQAVerificationSettings : FileTypeSettingsBase
    {
        protected AbstractQAVerificationSettings()
        {
        }

        public void PopulateFromSettingsBundle(object settingsBundle)
        {
            PopulateFromSettingsBundle(settingsBundle, null);
        }

        /// <summary>
        /// Reads the section from the settings group with the given id (the QA checker's group when null).
        /// </summary>
        public void PopulateFromSettingsBundle(object settingsBundle, string settingsGroupId)
        {
            ((FileTypeSettingsBase)this).PopulateFromSettingsBundle((ISettingsBundle)settingsBundle, settingsGroupId);
        }

        public void SaveToSettingsBundle(object settingsBundle)
        {
            SaveToSettingsBundle(settingsBundle, null);
        }

        /// <summary>
        /// Writes the section to the settings group with the given id (the QA checker's group when null).
        /// </summary>
        public void SaveToSettingsBundle(object settingsBundle, string settingsGroupId)
        {
            ((FileTypeSettingsBase)this).SaveToSettingsBundle((ISettingsBundle)settingsBundle, settingsGroupId);
        }

        /// <summary>
        /// Sets the section back to the values the bundle inherits: those of its parent bundle where it has one, else
        /// the QA checker's defaults.
        /// </summary>
        public void ResetToDefaults(object settingsBundle)
        {
            ResetToDefaults();
            var parent = (settingsBundle as ISettingsBundle)?.Parent;
            if (parent != null)
            {
                PopulateFromSettingsBundle(parent, null);
            }
        }

        protected static ISettingsGroup GetSettingsGroup(ISettingsBundle settingsBundle, string settingsGroupId)
        {
            return settingsBundle.GetSettingsGroup(settingsGroupId ?? SettingsConstants.QASettingsGroupId);
        }

        /// <summary>
        /// A list kept in the group under the setting (or in the group of a parent bundle), or a new list of the
        /// defaults when none holds one.
        /// </summary>
        protected static TList GetListFromSettingsGroup<TList, T>(ISettingsGroup settingsGroup, string listSetting, IEnumerable<T> defaultItems)
            where TList : ObservableList<T>, new()
        {
            var list = new TList();
            if (settingsGroup.GetSetting<object>(listSetting, out _))
            {
                list.PopulateFromSettingsGroup(settingsGroup, listSetting);
            }
            else
            {
                list.AddRange(defaultItems);
            }
            return list;
        }
    }
}
