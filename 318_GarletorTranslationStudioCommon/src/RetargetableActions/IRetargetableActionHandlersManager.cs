/*
 * Declares a disposable manager that holds a settable list of keyed action handlers and assigns
 * them to, or unassigns them from, an IActionService.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Common.RetargetableActions
{
    public interface IRetargetableActionHandlersManager : IDisposable
    {
        IList<IKeyedRetargetableActionHandler> ActionHandlers { set; get; }

        void AssignHandlers(IActionService actionService);

        void UnassignHandlers(IActionService actionService);
    }
}
