/*
 * Action info that also holds a settable IAction, so the action can be attached after the info
 * object exists.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
    internal interface IDynamicActionInfo : IActionInfo
    {
        IAction Action { get; set; }
    }

}
