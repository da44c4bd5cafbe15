/*
 * Stores termbase settings in a settings bundle as numbered groups "Termbase 1", "Termbase 2" and
 * so on, each holding one termbase as XML under "TermbaseXml", plus single-value groups for the
 * active termbase name and the active server. Reading and resetting both walk the numbered groups
 * from 1 upward and stop at the first gap, so saves need consecutive ids. SaveData resets a group
 * before writing, so each group keeps only the setting last saved.
 */
using System.Collections.Generic;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Core.Settings;

namespace Garletor.MultiTerm.Core.Common.Utilities
{
    public sealed class TermbaseSettingsUtil
    {
        /// <summary>
        /// Groups are probed in order until one has no XML. For example, if groups 1 and 2 hold XML
        /// and group 3 does not, two settings are returned, and a group 4 after that gap is never
        /// read. An empty bundle yields an empty list.
        /// </summary>
        public static List<TermbaseSettings> GetAllTermbaseSettings(ISettingsBundle bundle)
        {
            var termbases = new List<TermbaseSettings>();
            var id = 1;
            while (true)
            {
                string name = string.Format("Termbase {0}", id);
                var termbase = GetTermbaseSettingsWithId(bundle, name);
                if (termbase == null)
                {
                    break;
                }
                termbases.Add(termbase);
                id++;
            }
            return termbases;
        }

        /// <summary>
        /// The id argument is the full group name, such as "Termbase 2". A group whose XML is null
        /// gives null, and that null is what ends the enumeration above.
        /// </summary>
        public static TermbaseSettings GetTermbaseSettingsWithId(ISettingsBundle bundle, string id)
        {
            var group = bundle.GetSettingsGroup(id);
            string xml = null;
            group.GetSetting("TermbaseXml", out xml);
            if (xml != null)
            {
                group.GetSetting("TermbaseXml", out xml);
                return TermbaseSettings.FromXml(xml);
            }
            return null;
        }

        public static void ResetTermbaseSettings(ISettingsBundle bundle)
        {
            var id = 1;
            while (true)
            {
                var group = bundle.GetSettingsGroup(string.Format("Termbase {0}", id));
                string xml;
                group.GetSetting("TermbaseXml", out xml);
                // Unlike the read path, an empty XML string also ends the walk here.
                if (string.IsNullOrEmpty(xml))
                {
                    break;
                }
                group.Reset();
                id++;
            }

            // The active-termbase group is cleared as well, but the active-server group is left as
            // it was.
            var activeGroup = bundle.GetSettingsGroup("Active Termbase");
            activeGroup.Reset();
        }

        public static void SaveTermbase(TermbaseSettings settings, int id, ISettingsBundle bundle)
        {
            var group = string.Format("Termbase {0}", id);
            SaveTermbase(settings, group, bundle);
        }

        public static void SaveTermbase(TermbaseSettings settings, string id, ISettingsBundle bundle)
        {            
            SaveData(settings.ToXml(), id, "TermbaseXml", bundle);
        }

        public static void SaveActiveTermbase(string activeTermbase, ISettingsBundle bundle)
        {
            SaveData(activeTermbase, "Active Termbase", "Active Termbase Name", bundle);
        }

        public static void SaveActiveServer(string server, ISettingsBundle bundle)
        {
            SaveData(server, "Active Server", "Server Name", bundle);
        }

        private static void SaveData(string data, string groupId, string settingName, ISettingsBundle bundle)
        {
            var group = bundle.GetSettingsGroup(groupId);
            // Resetting first drops any other settings the group held before the new value is
            // written.
            group.Reset();
            var setting = group.GetSetting<string>(settingName);
            setting.Value = data;
        }

        public static string GetActiveTermbase(ISettingsBundle bundle)
        {
            return GetData("Active Termbase", "Active Termbase Name", bundle);
        }

        public static string GetActiveServer(ISettingsBundle bundle)
        {
            return GetData("Active Server", "Server Name", bundle);
        }

        private static string GetData(string groupId, string settingName, ISettingsBundle bundle)
        {
            string data;
            var group = bundle.GetSettingsGroup(groupId);
            group.GetSetting(settingName, out data);
            return data;
        }
    }
}
