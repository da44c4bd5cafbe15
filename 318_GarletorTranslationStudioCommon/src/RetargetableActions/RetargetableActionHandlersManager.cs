/*
 * Binds each keyed handler to the action that the action service returns for its key, and later
 * unbinds and disposes them. AssignHandlers sets each action's Handler, and UnassignHandlers sets
 * it back to null. Dispose disposes every handler and then drops the list. After that,
 * UnassignHandlers finds no list and unbinds nothing, so call it before Dispose.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Common.RetargetableActions
{
    public class RetargetableActionHandlersManager : IRetargetableActionHandlersManager
    {
        public RetargetableActionHandlersManager(IList<IKeyedRetargetableActionHandler> actionHandlers)
        {
            ActionHandlers = actionHandlers;
        }

        public IList<IKeyedRetargetableActionHandler> ActionHandlers { get; set; }

        public void AssignHandlers(IActionService actionService)
        {
            foreach (var actionHandler in ActionHandlers)
            {
                // The handler's Key selects its action. If two handlers share a key, the later one
                // in the list stays assigned.
                var action = actionService.GetRetargetableAction(actionHandler.Key);
                action.Handler = actionHandler;
            }
        }

        public void UnassignHandlers(IActionService actionService)
        {
            if (ActionHandlers != null)
            {
                foreach (var actionHandler in ActionHandlers)
                {
                    var action = actionService.GetRetargetableAction(actionHandler.Key);
                    action.Handler = null;
                }
            }
        }

        public void Dispose()
        {
            if (ActionHandlers != null)
            {
                foreach (var actionHandler in ActionHandlers)
                {
                    actionHandler.Dispose();
                }

                // With the list cleared, a second Dispose call does nothing.
                ActionHandlers = null;
            }
        }
    }
}
