/*
 * Runs a command-bar action described by an ActionData. An extension registered for that action
 * with BindActionAttribute can stop the run. Otherwise an "Action executed" telemetry event is
 * sent and the action is executed, with its origin when it accepts one. The injected telemetry
 * service is the only state kept.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Garletor.Core.PluginFramework.Integration;
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
    [ExcludeFromCodeCoverage]
    internal class SimpleActionExecuter : IInternalCommand<ActionData>
    {
        private readonly ITelemetryService _telemetryService;

        public SimpleActionExecuter(ITelemetryService telemetryService)
        {
            _telemetryService = telemetryService;
        }

        public void Execute(ActionData actionData) {
            // The registry is searched with the action object itself. When nothing matches, item
            // is null and the action runs with no guard.
            var item = ExtensionsRepository.Instance.FirstOrDefault(actionData.Action);
            if (item != null && item.AttributeType == typeof (BindActionAttribute))
            {
                var action = item.DefaultInstance as Garletor.Desktop.IntegrationApi.Extensions.Internal.IAction;
                // This IAction comes from the integration API and is a different type from the
                // command-bar IAction. A false result returns at once, so no telemetry is sent and
                // nothing is executed. A default instance of another type lets the run continue.
                if (action != null && !action.Execute() ) {
                    return;
                }
            }
            // Telemetry is sent before execution, so it is recorded even if Execute then throws.
            SendTelemetryData(actionData.Action);
            var originAwareAction = actionData.Action as IOriginAwareAction;
            if (originAwareAction != null)
            {
                originAwareAction.Execute(actionData.Origin);
            }
            else {
                actionData.Action.Execute();
            }
        }

        private void SendTelemetryData(Garletor.Desktop.Platform.CommandBars.IAction action)
        {
            // The event records the action's Id, its Text as ActionName and the runtime type's
            // full name.
            var evt = new TrackingEvent("Action executed");
            evt.Properties.Add("ActionId", action.Id);
            evt.Properties.Add("ActionName", action.Text);
            evt.Properties.Add("ActionType", action.GetType().FullName);

            _telemetryService.TrackEvent(evt);
        }
    }
}
