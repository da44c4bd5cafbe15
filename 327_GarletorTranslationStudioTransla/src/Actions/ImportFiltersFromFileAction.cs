/*
 * Declares the command-bar metadata and the action that imports translation memory filters from a
 * file into the language direction of the active maintenance session. The metadata puts a large
 * button with a user-changeable shortcut in the TranslationMemoryManagerView dynamic container,
 * and links to the action through ActionType. The action is enabled while the
 * active-maintenance-session condition holds; OnInit sets this first, and each ValueChanged event
 * refreshes it. Execute passes the language direction object and the studio's native window to the
 * import dialog helper, which prompts for the file.
 */
using System.ComponentModel.Composition;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using System.ComponentModel.DataAnnotations;
using System;
using System.Drawing;
using System.Collections.Generic;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;
using Garletor.TranslationStudio.TranslationMemoryManager.FiltersImportExport;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Api.TranslationMemoryManager.Extensions;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    internal class ImportFiltersFromFileActionMetaData : IActionMetaData
    {
        public string Id => "Maintenance_ImportFiltersFromFileAction";
        public string Text => StringResources.Maintenance_ImportFiltersFromFileAction_Text;
        public string TooltipText => StringResources.Maintenance_ImportFiltersFromFileAction_ToolTip;
        public Icon Icon => ImageResources.ImportFiltersFromFile;
        public ActionSize Size => ActionSize.Large;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.DynamicContainer;
        public string TargetCommandBarSiteId => "TranslationMemoryManagerView";
        public string Category => StringResources.Category_TMManagement;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(ImportFiltersFromFileAction);
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

    internal class ImportFiltersFromFileAction : AbstractAction
    {
        private readonly IStudioWindow _studioWindow;
        private readonly IActiveMaintenanceSessionCondition _condition;
        private readonly ITranslationMemoryManagementService _tmmService;

        [ImportingConstructor]
        public ImportFiltersFromFileAction(IStudioWindow studioWindow, 
            IActiveMaintenanceSessionCondition activeMaintenanceSessionCondition, ITranslationMemoryManagementService tmmService)
        {
            _studioWindow = studioWindow;
            _condition = activeMaintenanceSessionCondition;
            _tmmService = tmmService;
        }

        protected override void OnInit()
        {
            base.OnInit();
            // Subscribing before reading the value means a change that arrives between the two
            // steps still updates Enabled.
            _condition.ValueChanged += Condition_ValueChanged;
            // This first read makes the button reflect a session that is already open when the
            // action initializes.
            Enabled = _condition.Value;
        }


        private void Condition_ValueChanged(ICondition condition)
        {
            Enabled = _condition.Value;
        }

        public override void Execute()
        {
            // Without a session there is no language direction to import into, so nothing happens.
            var activeSession = _tmmService?.ActiveMaintenanceSession;
            if (activeSession != null)
            {
                var languageDirection = activeSession.TmLanguageDirectionManagementObject;
                var tm = languageDirection;
                // The native window is passed as the owner of the file prompt and the dialog.
                TmFilterImportDialog.PromptForFileAndShowDialog(tm, _studioWindow.NativeWindow);
            }
        }
    }
}
