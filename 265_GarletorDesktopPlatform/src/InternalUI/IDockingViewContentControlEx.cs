namespace Garletor.Desktop.Platform.InternalUI
{
    /// <summary>
    /// A docking view content control that shows the parts docked outside the centre in the
    /// explorer bar instead.
    /// </summary>
    public interface IDockingViewContentControlEx : IDockingViewContentControl
    {
        IInternalUIControl CreateExplorerBarControl();
    }
}
