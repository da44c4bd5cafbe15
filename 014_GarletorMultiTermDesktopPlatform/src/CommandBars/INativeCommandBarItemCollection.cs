/*
 * A non-generic list of native items, tied to the native command bar object it belongs to.
 */
using System.Collections;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public interface INativeCommandBarItemCollection : IList
    {
        object NativeCommandBar { get; }
    }
}
