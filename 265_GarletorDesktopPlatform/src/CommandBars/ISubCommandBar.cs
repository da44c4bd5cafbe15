namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Set this interface to the command bar or command bar item if it needs to control visibility differently from its parent
    /// </summary>
    public interface ISubCommandBar
    {
        /// <summary>
        /// Determines whether a command bar is visible in the parent command bar
        /// </summary>
        bool VisibleInParent { get; set; }

        /// <summary>
        /// The parent command bar
        /// </summary>
        ICommandBar ParentCommandBar { get; }
    }
}
