namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Defines an extension that is executed at start-up.
    /// </summary>
    public interface IStudioStartup
    {
        /// <summary>
        /// Executes the start-up task.
        /// </summary>
        void Execute();
    }

    /// <summary>
    /// Defines an extension that determines the view that is active at start-up.
    /// </summary>
    public interface IStudioStartupActiveView
    {
        /// <summary>
        /// Determines the view that is active at start-up.
        /// </summary>
        /// <param name="window">The studio window.</param>
        /// <param name="suggestedView">The suggested view.</param>
        /// <returns>The view to activate.</returns>
        IViewReference Resolve(IStudioWindow window, IViewReference suggestedView);
    }
}
