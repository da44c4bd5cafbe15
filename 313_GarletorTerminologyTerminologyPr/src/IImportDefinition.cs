namespace Garletor.Terminology.TerminologyProvider.Core
{
    /// <summary>
    /// An interface for an import definition
    /// </summary>
    public interface IImportDefinition
    {
        string Content { get; }
        string Description { get; }
        /// <summary>
        /// Spelled as in the other definition contracts; implementations bind to this exact name.
        /// </summary>
        bool IsSytemObject { get; }
        string Name { get; }
        string Owner { get; }
        bool ReadOnly { get; }
        /// <summary>
        /// Tells whether the definition can be applied, edited, or neither.
        /// </summary>
        ObjectUsability Usability { get; }
    } 
}
