namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// Specifies the term base search order.
    /// </summary>
    public enum TermbaseSearchOrder
    {
        /// <summary>
        /// Hierarchical search order.
        /// </summary>
        Hierarchical = 0,

        /// <summary>
        /// Sequential search order.
        /// </summary>
        Sequential = 1,

        /// <summary>
        /// Parallel search order.
        /// </summary>
        Parallel = 2
    }
}
