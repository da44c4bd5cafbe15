/*
 * Metadata for NewTranslationMemoryFromAction: a large button in the TranslationMemoryManagerView
 * dynamic container. It shows the same text, tooltip and icon resources as
 * NewTranslationMemoryFromAction2, but under its own id.
 */
using System;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using System.Drawing;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    internal class NewTranslationMemoryFromActionMetaData : IActionMetaData
    {
        public string Id => "NewTranslationMemoryFromAction";
        public string Text => StringResources.NewTranslationMemoryFromAction_Text;
        public string TooltipText => StringResources.NewTranslationMemoryFromAction_ToolTip;
        /// <summary>
        /// The icon is the same one used by the plain new translation memory command.
        /// </summary>
        public Icon Icon => ImageResources.NewTranslationMemoryAction;
        public ActionSize Size => ActionSize.Large;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.DynamicContainer;
        public string TargetCommandBarSiteId => "TranslationMemoryManagerView";
        public string Category => StringResources.Category_TMManagement;
        /// <summary>
        /// Shortcut reassignment is disabled, as for the Action2 variant.
        /// </summary>
        public bool CanChangeShortcut => false;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(NewTranslationMemoryFromAction);
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
