namespace Garletor.Terminology.TerminologyProvider.Core
{
    /// <summary>
    /// Enumerates the types of transaction that can affect a term.
    /// </summary>
    public enum TransactionType
    {
        /// <summary>
        /// The type of transaction is modification.
        /// </summary>
        Modification,

        /// <summary>
        /// The type of transaction is origination.
        /// </summary>
        Origination
    }
}
