/*
 * Declares the command that exports the filters of the translation memory open in the maintenance
 * session to a file, together with its command-bar metadata. The metadata places a large button in
 * the dynamic container with id TranslationMemoryManagerView and points to the action type through
 * ActionType. The action is enabled only while the editable-filters condition is true. OnInit
 * reads that condition once, and ValueChanged updates Enabled after that. Execute hands the
 * session's language direction object and the message service to the export dialog helper.
 */
using System.ComponentModel.Composition;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Drawing;
using System.Collections.Generic;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Api.TranslationMemoryManager.Extensions;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;
using Garletor.TranslationStudio.TranslationMemoryManager.FiltersImportExport;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    internal class ExportFiltersToFileActionMetaData : IActionMetaData
    {
        public string Id => "Maintenance_ExportFiltersToFileAction";
        public string Text => StringResources.Maintenance_ExportFiltersToFileAction_Text;
        public string TooltipText => StringResources.Maintenance_ExportFiltersToFileAction_ToolTip;
        public Icon Icon => ImageResources.ExportFiltersToFile;
        public ActionSize Size => ActionSize.Large;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.DynamicContainer;
        public string TargetCommandBarSiteId => "TranslationMemoryManagerView";
        public string Category => StringResources.Category_TMManagement;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(ExportFiltersToFileAction);
        /// <summary>
        /// An empty array, not null, is returned when no extra locations are declared.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

    internal class ExportFiltersToFileAction : AbstractAction
    {
        private readonly IMessageService _messageService;
        private readonly ITranslationMemoryManagementService _tmmService;
        private readonly IHasEditableFiltersCondition _condition;

        [ImportingConstructor]
        public ExportFiltersToFileAction(IMessageService messageService, 
            ITranslationMemoryManagementService tmService, IHasEditableFiltersCondition hasEditableFiltersCondition)
        {
            _messageService = messageService;
            _tmmService = tmService;
            _condition = hasEditableFiltersCondition;
        }

        protected override void OnInit()
        {
            base.OnInit();
            _condition.ValueChanged += Condition_ValueChanged;
            // Reading the value here covers the state before the first ValueChanged event fires.
            // Without it, the action would keep its initial Enabled state until the condition next
            // changes.
            Enabled = _condition.Value;
        }

        private void Condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value;
        }

        public override void Execute()
        {
            // If the service is null or there is no active session, Execute does nothing.
            var activeSession = _tmmService?.ActiveMaintenanceSession;
            if (activeSession != null)
            {
                var languageDirection = activeSession.TmLanguageDirectionManagementObject;
                var tm = languageDirection;
                // This method neither checks nor shows anything itself. The helper receives the
                // language direction object, plus the message service for any messages it needs to
                // show.
                TmFilterExportDialog.CheckFiltersAndShowDialog(tm, _messageService);
            }
        }
    }
}
