/*
 * A toolbar manager for sub toolbars, with a flag for showing them in the parent.
 */
using System.Collections.Generic;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public interface ISubToolBarManager : IToolBarManager, IEnumerable<IToolBar>
    {
        bool VisibleInParent { get; set; }
    }
}
