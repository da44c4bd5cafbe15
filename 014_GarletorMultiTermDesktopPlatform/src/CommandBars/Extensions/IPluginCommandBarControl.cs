/*
 * Hands back a Windows Forms control built for the studio window that is passed in.
 */
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions
{
    public interface IPluginCommandBarControl
    {
        Control GetControl(IStudioWindow window);
    }
}
