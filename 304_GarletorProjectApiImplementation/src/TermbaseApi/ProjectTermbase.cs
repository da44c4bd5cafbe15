using Garletor.MultiTerm.Core.Settings;
using Garletor.ProjectApi.TermbaseApi;

namespace Garletor.ProjectApi.Implementation.TermbaseApi
{
    /// <summary>
    /// A termbase used by a project, described by its settings XML.
    /// </summary>
    public class ProjectTermbase : IProjectTermbase
    {
        public ProjectTermbase(string name, string settingsXml, IProjectTermbaseFilter filter, bool enabled)
        {
            Name = name;
            SettingsXml = settingsXml;
            Filter = filter;
            Enabled = enabled;
        }

        public string Name { get; private set; }

        public string SettingsXml { get; set; }

        public IProjectTermbaseFilter Filter { get; set; }

        public bool Enabled { get; set; }

        /// <summary>
        /// Termbases made from a file on this machine are local; all others are kept on a server.
        /// </summary>
        public bool IsServerTermbase()
        {
            return string.IsNullOrEmpty(SettingsXml) || !TermbaseSettings.FromXml(SettingsXml).Local;
        }

        public bool IsLocalTermbase()
        {
            return !IsServerTermbase();
        }

        internal ProjectTermbase Copy()
        {
            return new ProjectTermbase(Name, SettingsXml, Filter, Enabled);
        }
    }
}
