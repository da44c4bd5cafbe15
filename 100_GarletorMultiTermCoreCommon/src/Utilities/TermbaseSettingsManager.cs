using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Core.Settings;

namespace Garletor.MultiTerm.Core.Common.Utilities
{
    /// <summary>
    /// The termbases of the user's session as the user settings keep them: for each termbase its settings (path,
    /// whether it is open, its indexes, filter, layout and input model), and which one is active. Every change is
    /// written to the settings file at once; termbases are told apart by path, ignoring case.
    /// </summary>
    public class TermbaseSettingsManager
    {
        private const string ListElement = "TermbaseList";
        private const string ActiveKey = "ActiveTermbase";
        private const string ActiveValue = "Path";

        private readonly ISettingsIO _settingsIO;

        public TermbaseSettingsManager()
            : this(new SettingsIO(SettingScope.CurrentUser))
        {
        }

        public TermbaseSettingsManager(ISettingsIO settingsIO)
        {
            _settingsIO = settingsIO;
        }

        /// <summary>
        /// The settings of every termbase of the session, open or not; setting it replaces them all.
        /// </summary>
        public List<TermbaseSettings> Settings
        {
            get
            {
                var settings = new List<TermbaseSettings>();
                XmlNode list = _settingsIO.GetXmlChunk("/Settings/" + ListElement);
                if (list != null)
                {
                    foreach (XmlNode termbase in list.ChildNodes)
                    {
                        if (termbase.NodeType == XmlNodeType.Element)
                        {
                            settings.Add(TermbaseSettings.FromXml(termbase.OuterXml));
                        }
                    }
                }
                return settings;
            }
            set
            {
                var xml = new StringBuilder("<" + ListElement + ">");
                foreach (TermbaseSettings termbase in value)
                {
                    var document = new XmlDocument();
                    document.LoadXml(termbase.ToXml());
                    xml.Append(document.DocumentElement.OuterXml);
                }
                xml.Append("</" + ListElement + ">");
                _settingsIO.SetXmlChunk(xml.ToString(), true);
            }
        }

        /// <summary>
        /// The termbases that were open when the session was last saved.
        /// </summary>
        public List<TermbaseSettings> OpenTermbases
        {
            get { return Settings.Where(termbase => termbase.IsOpen).ToList(); }
        }

        /// <summary>
        /// The path of the active termbase; empty when none is.
        /// </summary>
        public string ActiveTermbase
        {
            get { return _settingsIO.GetSetting(ActiveKey, ActiveValue, string.Empty); }
            set { _settingsIO.PutSetting(ActiveKey, ActiveValue, value ?? string.Empty); }
        }

        /// <summary>
        /// The stored settings of the termbase, or null when the session has none for it.
        /// </summary>
        public TermbaseSettings GetTermbaseSettings(ITermbaseInfo termbase)
        {
            string path = TermbaseUtilities.GetPath(termbase);
            return Settings.FirstOrDefault(settings => SamePath(settings.Path, path));
        }

        public void AddTermbase(TermbaseStatus termbase, bool isOpen)
        {
            SaveTermbase(termbase, isOpen);
        }

        /// <summary>
        /// Adds the termbase with its default settings, or marks the one stored open or closed.
        /// </summary>
        public void AddTermbase(ITermbaseInfo termbase, bool isOpen)
        {
            TermbaseSettings settings = GetTermbaseSettings(termbase) ?? termbase.Settings;
            settings.IsOpen = isOpen;
            Store(settings);
        }

        /// <summary>
        /// Stores the termbase's current choices, and whether it is open; a null termbase is ignored.
        /// </summary>
        public void SaveTermbase(TermbaseStatus termbase, bool isOpen)
        {
            if (termbase == null)
            {
                return;
            }

            TermbaseSettings settings = termbase.Settings;
            settings.IsOpen = isOpen;
            Store(settings);
        }

        public void RemoveTermbase(ITermbaseInfo termbase)
        {
            string path = TermbaseUtilities.GetPath(termbase);
            Settings = Settings.Where(settings => !SamePath(settings.Path, path)).ToList();
        }

        /// <summary>
        /// Forgets the session: no termbases, none active.
        /// </summary>
        public void ResetTermbaseSettings()
        {
            Settings = new List<TermbaseSettings>();
            ActiveTermbase = string.Empty;
        }

        private void Store(TermbaseSettings termbase)
        {
            List<TermbaseSettings> settings = Settings;
            int index = settings.FindIndex(stored => SamePath(stored.Path, termbase.Path));
            if (index < 0)
            {
                settings.Add(termbase);
            }
            else
            {
                settings[index] = termbase;
            }
            Settings = settings;
        }

        private static bool SamePath(string first, string second)
        {
            return string.Equals(first, second, StringComparison.OrdinalIgnoreCase);
        }
    }
}
