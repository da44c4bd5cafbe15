/*
 * Registers a command that asks the translation memory management service to create a new language
 * resource group. The command appears as a large button in the TranslationMemoryManagerView
 * container. The action has no enabling condition, so it keeps whatever Enabled state the base
 * class gives it.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using System.ComponentModel.Composition;
using System;
using System.Drawing;
using System.Collections.Generic;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    internal class NewLanguageResourceGroupActionMetaData : IActionMetaData
    {
        /// <summary>
        /// The Id is NewLanguageResourceAction, without the word Group, unlike the class and
        /// resource names.
        /// </summary>
        public string Id => "NewLanguageResourceAction";
        public string Text => StringResources.NewLanguageResourceGroupAction_Text;
        public string TooltipText => StringResources.NewLanguageResourceGroupAction_ToolTip;
        public Icon Icon => ImageResources.NewLanguageResourceGroupAction_Icon;
        public ActionSize Size => ActionSize.Large;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.DynamicContainer;
        public string TargetCommandBarSiteId => "TranslationMemoryManagerView";
        public string Category => StringResources.Category_TMManagement;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(NewLanguageResourceGroupAction);
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }

    internal class NewLanguageResourceGroupAction : AbstractAction
    {
        private readonly ITranslationMemoryManagementService _service;

        [ImportingConstructor]
        public NewLanguageResourceGroupAction(ITranslationMemoryManagementService service)
        {
            _service = service;
        }

        public override void Execute()
        {
            // All creation work is left to the service. No session, selection or condition is
            // consulted here.
            _service.CreateLanguageResourceGroup();
        }
    }
}
