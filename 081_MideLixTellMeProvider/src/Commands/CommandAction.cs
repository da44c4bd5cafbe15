/*
 * Wraps one JSON command entry as a TellMe action that finds a platform action by its id and runs
 * it through the action service. Name, description and keywords are copied from the JsonData at
 * construction. The action lookup waits until Icon, IsAvailable or Execute is first read.
 */
using System;
using System.Drawing;
using System.Linq;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TellMe.ProviderApi;

namespace MideLix.TellMeProvider.Commands
{
    internal class CommandAction : AbstractTellMeAction
    {
        private readonly IActionService _actionService;
        private readonly Lazy<IAction> _action;

        private readonly string _actionId;

        public CommandAction(JsonData jsonData, IActionService actionService)
        {
            Name = jsonData.Name;
            Description = jsonData.Description;
            // Keywords must not be null here, or ToArray throws.
            Keywords = jsonData.Keywords.ToArray();
            _actionService = actionService;
            _actionId = jsonData.Id;
            _action = new Lazy<IAction>(InitializeAction);
        }

        public override string Category => StringResources.CommandsCategory;

        public override Icon Icon => _action.Value?.Icon;

        public override bool IsAvailable => _action.Value != null && _action.Value.Available && _action.Value.Enabled;
        
        public override void Execute()
        {
            if (_action.Value != null)
            {
                _actionService.ExecuteAction(_action.Value);
            }
        }

        private IAction InitializeAction()
        {
            // Any lookup failure becomes null, and Lazy caches that null. The lookup is therefore
            // not retried, and the action stays unavailable.
            try
            {
                return _actionService.GetAction(_actionId);
            }
            catch
            {
            }

            return null;
        }
    }
}
