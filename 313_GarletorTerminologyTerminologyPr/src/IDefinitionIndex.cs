namespace Garletor.Terminology.TerminologyProvider.Core
{
    /// <summary>
    /// The definition index interface
    /// </summary>
    public interface IDefinitionIndex : IIndex
    {
        /// <summary>
        /// Indicates if describes the target language
        /// </summary>
        bool? TargetOnly { get; }

        /// <summary>
        /// Indicates if describes both source and target terms
        /// </summary>
        bool? IsBidirectional { get; }
    }
}
