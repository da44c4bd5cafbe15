namespace Garletor.Core.Package.Settings
{
    /// <summary>
    /// Unit of measurement used in the fail criteria for Quality Assurance Tasks.
    /// </summary>
    public enum FailCriteriaUnit
    { 
        /// <summary>
        /// Characters.
        /// </summary>
        Characters = 0,
        /// <summary>
        /// Words.
        /// </summary>
        Words = 1
    }
}
