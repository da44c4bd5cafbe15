namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Defines the type of auto-completion.
    /// </summary>
    public enum AutoCompleteType
    {
        /// <summary>
        /// The default auto-completion.
        /// </summary>
        Default,
        /// <summary>
        /// Custom auto-completion.
        /// </summary>
        Custom,
        /// <summary>
        /// No auto-completion.
        /// </summary>
        None,
        // The same types under the names the Windows Forms command bars use.
        Standard = Default,
        Search = Custom
    }
}
