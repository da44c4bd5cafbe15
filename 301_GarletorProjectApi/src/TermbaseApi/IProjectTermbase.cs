namespace Garletor.ProjectApi.TermbaseApi
{
    /// <summary>
    /// A termbase used by a project.
    /// </summary>
    public interface IProjectTermbase
    {
        string Name { get; }

        /// <summary>
        /// The termbase's settings, which say where it is and how it is opened.
        /// </summary>
        string SettingsXml { get; set; }

        IProjectTermbaseFilter Filter { get; set; }

        bool Enabled { get; set; }

        /// <summary>
        /// True when the termbase is kept on a server rather than in a file.
        /// </summary>
        bool IsServerTermbase();

        /// <summary>
        /// True when the termbase is a file on this machine.
        /// </summary>
        bool IsLocalTermbase();
    }
}
