namespace Garletor.Terminology.TerminologyProvider.Core
{
    /// <summary>
    /// An interface for an export definition
    /// </summary>
    public interface IExportDefinition
    {
        string Content { get; }
        string Description { get; }
        /// <summary>
        /// Member name is spelled this way in the contract; implementers must match it exactly.
        /// </summary>
        bool IsSytemObject { get; }
        string Name { get; }
        string Owner { get; }
        bool ReadOnly { get; }
        /// <summary>
        /// Unusable is -1, so code checking usability must not treat zero as the lowest value.
        /// </summary>
        ObjectUsability Usability { get; } 
    } 
}
