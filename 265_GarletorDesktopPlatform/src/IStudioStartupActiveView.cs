namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Decides the view that is active when the window starts.
    /// </summary>
    public interface IStudioStartupActiveView
    {
        /// <summary>
        /// The view to activate at start-up, given the one the window suggests.
        /// </summary>
        IView Resolve(IStudioWindow window, IView suggestedView);
    }
}
