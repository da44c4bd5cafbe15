namespace Garletor.ProjectApi.TermbaseApi
{
    /// <summary>
    /// The termbases of a project, the termbase server they come from, which index holds each
    /// project language and how terms are recognised.
    /// </summary>
    public interface IProjectTermbaseConfiguration : ICopyable<IProjectTermbaseConfiguration>
    {
        /// <summary>
        /// The server of the termbases; null when they are kept in files.
        /// </summary>
        IProjectTermbaseServer TermbaseServer { get; set; }

        IProjectTermbases Termbases { get; }

        IProjectTermbaseLanguageIndexes LanguageIndexes { get; }

        IProjectTermbaseRecognitionOptions RecognitionOptions { get; }

        /// <summary>
        /// Makes the parts this configuration holds.
        /// </summary>
        IProjectTermbaseConfigurationFactory Factory { get; }

        /// <summary>
        /// Opens the termbases this configuration holds.
        /// </summary>
        IProjectTermbasesProvider TermbasesProvider { get; }

        /// <summary>
        /// Gives each project language without an index the termbase index whose name matches it.
        /// </summary>
        void GuessLanguageIndexes();
    }
}
