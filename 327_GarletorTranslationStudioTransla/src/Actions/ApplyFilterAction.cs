/*
 * Large view action that applies the current filter in the active maintenance session. Its enabled
 * state mirrors IActiveMaintenanceSessionCondition. That state is set once in OnInit and refreshed
 * each time the condition raises ValueChanged. Execute hands the service's active session and the
 * message service to a new ApplyFilterCommand and runs it. The command, not the action, decides
 * what happens with the session.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    internal class ApplyFilterActionMetaData : IActionMetaData
    {
        public string Id
        {
            get
            {
                return "Maintenance_ApplyFilterAction";
            }
        }

        public string Text
        {
            get
            {
                return StringResources.Maintenance_ApplyFilterAction_Text;
            }
        }

        public string TooltipText
        {
            get
            {
                return StringResources.Maintenance_ApplyFilterAction_ToolTip;
            }
        }

        public Icon Icon
        {
            get
            {
                return ImageResources.ApplyFilter;
            }
        }

        public ActionSize Size
        {
            get
            {
                // Large size gives this entry a bigger button than the small add-filter entry in
                // the same site.
                return ActionSize.Large;
            }
        }

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType
        {
            get
            {
                return PluginTargetCommandBarSiteType.View;
            }
        }

        public string TargetCommandBarSiteId
        {
            get
            {
                return "TranslationMemoryManagerView";
            }
        }

        public string Category
        {
            get
            {
                return StringResources.Category_TMManagement;
            }
        }

        public bool CanChangeShortcut
        {
            get
            {
                return true;
            }
        }

        public bool VisibleToUsers
        {
            get
            {
                return true;
            }
        }

        public System.Type ActionType
        {
            get
            {
                return typeof(ApplyFilterAction);
            }
        }

        public IEnumerable<IActionLocation> Locations
        {
            get { return new IActionLocation[0]; }
        }
    }

    internal class ApplyFilterAction : AbstractAction
    {
        private readonly IMessageService _messageService;
        private readonly ITranslationMemoryManagementService _tmmService;
        /// <summary>
        /// The condition is injected and drives the action's Enabled flag.
        /// </summary>
        private readonly IActiveMaintenanceSessionCondition _condition;

        public ApplyFilterAction(IMessageService messageService, ITranslationMemoryManagementService tmmService, IActiveMaintenanceSessionCondition condition)
        {
            _messageService = messageService;
            _tmmService = tmmService;
            _condition = condition;
        }

        protected override void OnInit()
        {
            // Base initialisation runs before this action hooks the condition.
            base.OnInit();
            // Subscribing here keeps Enabled in step as sessions open and close after start-up.
            _condition.ValueChanged += Condition_ValueChanged;
            // The current value is copied right after subscribing, so the action starts in the
            // right state before the first change event.
            Enabled = _condition.Value;
        }

        /// <summary>
        /// The event argument is not used; the stored condition's Value is read instead.
        /// </summary>
        private void Condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value;
        }

        public override void Execute()
        {
            // The session may be null when there is no service or no active session, and is passed
            // to the command as it is.
            var maintenanceSession = _tmmService?.ActiveMaintenanceSession;
            // A new command per click, so no state is kept between executions.
            var command = new ApplyFilterCommand(maintenanceSession, _messageService);
            command.Execute();
        }
    }
}
