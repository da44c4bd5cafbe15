/*
 * Declares a command that sets the maintenance view's tag display mode to TagId, plus metadata for
 * a large button in the TranslationMemoryManagerView dynamic container. Enabling follows the
 * active-maintenance-session condition: it is read once in OnInit, then updated by the
 * ValueChanged handler. Execute stores the mode in the management service's maintenance settings,
 * the same setting the NoText command writes, so the two commands overwrite each other.
 */
using System.ComponentModel.Composition;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Drawing;
using System.Collections.Generic;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    internal class SetTagIdTagDisplayModeActionMetaData : IActionMetaData
    {
        public string Id => "Maintenance_SetTagIdTagDisplayModeAction";
        public string Text => StringResources.Maintenance_SetTagIdTagDisplayModeAction_Text;
        public string TooltipText => StringResources.Maintenance_SetTagIdTagDisplayModeAction_ToolTip;
        public Icon Icon => ImageResources.MaintenanceTagDisplayMode_TagId_Icon;
        public ActionSize Size => ActionSize.Large;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.DynamicContainer;
        public string TargetCommandBarSiteId => "TranslationMemoryManagerView";
        public string Category => StringResources.Category_TMManagement;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(SetTagIdTagDisplayModeAction);
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

    internal class SetTagIdTagDisplayModeAction : AbstractAction
    {
        private readonly IActiveMaintenanceSessionCondition _condition;
        private readonly ITranslationMemoryManagementService _tmmService;

        [ImportingConstructor]
        public SetTagIdTagDisplayModeAction(IActiveMaintenanceSessionCondition condition, ITranslationMemoryManagementService tmmService)
        {
            _condition = condition;
            _tmmService = tmmService;
        }

        protected override void OnInit()
        {
            base.OnInit();
            // Subscribing before reading the value means a change that arrives between the two
            // steps still updates Enabled.
            _condition.ValueChanged += Condition_ValueChanged;

            Enabled = _condition.Value;
        }

        private void Condition_ValueChanged(ICondition condition)
        {
            // The handler ignores its argument and rereads the stored condition instead.
            Enabled = _condition.Value;
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            // Unlike the filter actions, nothing here checks for an active session; only the
            // Enabled state, driven by the condition, ties this command to one.
            _tmmService.MaintenanceSettings.TagDisplayMode.Value = MaintenanceTagDisplayMode.TagId;
        }
    }
}
