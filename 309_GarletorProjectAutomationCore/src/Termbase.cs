namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// A termbase of a project: a local termbase file (<see cref="LocalTermbase"/>) or a
    /// termbase on a server (<see cref="ServerTermbase"/>).
    /// </summary>
    public abstract class Termbase
    {
        protected Termbase()
        {
            Enabled = true;
        }

        /// <summary>
        /// The name of the termbase.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Whether the termbase is searched.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// The name of the filter the termbase is searched with; null for none.
        /// </summary>
        public string Filter { get; set; }

        /// <summary>
        /// The settings of the termbase as the terminology provider keeps them (XML).
        /// </summary>
        public string SettingsXml { get; set; }
    }
}
