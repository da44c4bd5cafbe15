using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.InternalUI
{
    /// <summary>
    /// A piece of the platform's own user interface that makes its Windows Forms control on demand.
    /// </summary>
    internal interface IInternalUIControl
    {
        Control Create();
    }
}
