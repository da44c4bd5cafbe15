using System.Collections;

namespace Garletor.Platform.Interfaces.CommandBars
{
    /// <summary>
    /// The items of a command bar of the UI toolkit, into which command bar items create their tools.
    /// </summary>
    public interface INativeCommandBarItemCollection : IList
    {
        object NativeCommandBar { get; }
    }
}
