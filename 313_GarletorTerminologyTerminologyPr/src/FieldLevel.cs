namespace Garletor.Terminology.TerminologyProvider.Core
{
    /// <summary>
    /// Enumerates the level of the concept that we want to display in a new UI.
    /// </summary>
    public enum FieldLevel
    {
        /// <summary>
        /// Indicates that the concept is located at the Entry Level.
        /// </summary>
        EntryLevel = 1,

        /// <summary>
        /// Indicates that the concept is located at the Language Level.
        /// </summary>
        LanguageLevel = 2,

        /// <summary>
        /// Indicates that the concept is located at the Term Level.
        /// </summary>
        TermLevel = 3
    }
}
