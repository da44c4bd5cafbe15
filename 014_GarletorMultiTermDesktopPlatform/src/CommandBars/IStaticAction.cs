namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Defines the interface for a studio action, which represents an action that the user
    /// can perform, for example a toolbar button.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Studio has specific instances of actions that are used to create shortcut keys, toolbar buttons, context 
    /// menus or status bar buttons and that must be defined in the configuration files.
    /// </para>
    /// </remarks>
    public interface IStaticAction
    {
        /// <summary>
        /// Executes the studio action corresponding to the specified 
        /// <see cref="IActionContext"/> reference (not used in MultiTerm). 
        /// </summary>
        /// <param name="context">The context from which this method is called (not used in MultiTerm).</param>
        void Execute(IActionContext context);
    }
}
