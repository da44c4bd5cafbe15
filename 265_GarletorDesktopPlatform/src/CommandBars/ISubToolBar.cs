namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// A toolbar that's not associated with a window
    /// </summary>
    public interface ISubToolBar : IToolBar, ISubCommandBar
    {
        /// <summary>
        /// The parent toolbar
        /// </summary>
        new IToolBar ParentCommandBar { get; }
    }
}
