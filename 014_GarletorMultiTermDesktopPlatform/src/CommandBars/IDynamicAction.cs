using System.Drawing;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    /// <summary>
    /// An action that is made at run time, under an id of its own, rather than declared by a plug-in.
    /// </summary>
    public interface IDynamicAction : IAction
    {
    }
}
