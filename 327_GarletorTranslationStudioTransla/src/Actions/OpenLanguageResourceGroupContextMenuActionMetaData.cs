/*
 * Describes a context-menu command in the translation memory manager view for opening a language
 * resource group, giving its fixed id, localized text, icon, category and site. ActionType links
 * this description to OpenLanguageResourceGroupContextMenuAction, which supplies the behaviour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    internal class OpenLanguageResourceGroupContextMenuActionMetaData : IActionMetaData
    {
        public string Id => "TranslationMemoryManagerView_Explorer_ContextMenu_OpenLanguageResourceGroupContextMenuAction";
        public string Text => StringResources.OpenLanguageResourceGroupAction_Text;
        public string TooltipText => StringResources.OpenLanguageResourceGroupAction_ToolTip;
        public Icon Icon => ImageResources.LanguageResourceTemplate;
        public ActionSize Size => ActionSize.RegularSize;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.StudioContextMenu;
        public string TargetCommandBarSiteId => "TranslationMemoryManagerView";
        public string Category => StringResources.Category_TMManagement;
        /// <summary>
        /// The command is shown to users, but they cannot assign it a different shortcut.
        /// </summary>
        public bool CanChangeShortcut => false;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(OpenLanguageResourceGroupContextMenuAction);
        public IEnumerable<IActionLocation> Locations => new IActionLocation[] { };
    }
}
