using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.InternalUI
{
    /// <summary>
    /// A docking view's content control that also gives the view a control for the explorer bar.
    /// </summary>
    internal interface IDockingViewContentControlEx : IDockingViewContentControl
    {
        Control CreateExplorerBarControl();
    }
}
