namespace Garletor.ProjectApi
{
    /// <summary>
    ///     Delegate for the UntranslatedWordCountUpdated event.
    /// </summary>
    /// <param name="translatableFile">The translatable file object that was updated.</param>
    public delegate void TranslatableFileEventHandler(ITranslatableFile translatableFile);

    /// <summary>
    /// Source of application-wide notifications about translatable files; handlers receive the file
    /// whose untranslated word count changed.
    /// </summary>
    public interface IApplicationEvents
    {
        /// <summary>
        /// Fired every time the untranslated word count of a translatable file is updated.
        /// </summary>
        event TranslatableFileEventHandler UntranslatedWordCountUpdated;
    }
}
