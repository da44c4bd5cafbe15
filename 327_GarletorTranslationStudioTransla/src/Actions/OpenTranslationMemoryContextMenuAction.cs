/*
 * Adds the context-menu command that opens an existing translation memory from the translation
 * memory manager view. The metadata class names the action class, which wraps an
 * OpenTranslationMemoryAction built from telemetry, messaging, wizard, provider, event and
 * management services. The wrapper keeps the studio window because the inner action's Execute
 * takes it as an argument. It initializes the inner action before running its own base
 * initialization. Whether it is enabled depends only on the base checks and on the memories folder
 * being selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    internal class OpenTranslationMemoryContextMenuActionMetaData : IActionMetaData
    {
        public string Id => "TranslationMemoryManagerView_Explorer_ContextMenu_OpenTranslationMemoryContextMenuAction";
        public string Text => StringResources.OpenTranslationMemoryAction_Text;
        public string TooltipText => StringResources.OpenTranslationMemoryAction_ToolTip;
        public Icon Icon => ImageResources.TranslationMemory;
        public ActionSize Size => ActionSize.RegularSize;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.StudioContextMenu;
        public string TargetCommandBarSiteId => "TranslationMemoryManagerView";
        public string Category => StringResources.Category_TMManagement;
        public bool CanChangeShortcut => false;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(OpenTranslationMemoryContextMenuAction);
        public IEnumerable<IActionLocation> Locations => new IActionLocation[] { };
    }

    internal class OpenTranslationMemoryContextMenuAction : AbstractTranslationMemoryExplorerSelectedFolderAction
    {
        private readonly OpenTranslationMemoryAction _action;
        /// <summary>
        /// Kept only so it can be passed to the inner action on each Execute.
        /// </summary>
        private readonly IStudioWindow _window;

        public OpenTranslationMemoryContextMenuAction(
            IStudioWindow studioWindow,
            ITelemetryService telemetryService,
            Garletor.Desktop.Platform.Services.IMessageService messageService,
            IWizardBuilder wizardBuilder,
            ITranslationProviderService translationProviderService,
            IEventAggregator eventAggregator,
            ITranslationMemoryManagementService service) : base(studioWindow, service)
        {
            _action = new OpenTranslationMemoryAction(telemetryService, messageService, studioWindow, wizardBuilder, translationProviderService, eventAggregator, service);
            _window = studioWindow;
        }

        protected override bool ShouldEnable()
        {
            return base.ShouldEnable()
                && SelectedFolder == TmExplorerFolder.MemoriesFolder;
        }

        protected override void OnInit()
        {
            // Initializes the inner action before the base initialization; this wrapper adds no
            // other setup of its own.
            _action.Init();
            base.OnInit();
        }

        public override void Execute()
        {
            // Passes the window kept at construction, which is the same instance given to the base
            // class.
            _action.Execute(_window);
        }
    }
}
