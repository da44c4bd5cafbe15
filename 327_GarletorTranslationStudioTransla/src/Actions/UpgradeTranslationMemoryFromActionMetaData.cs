/*
 * Describes the UpgradeTranslationMemoryFrom command for the context menu of the translation
 * memory manager view: its fixed id, localized text, icon, large size and category. The ActionType
 * property ties this description to UpgradeTranslationMemoryFromAction, which carries the
 * behaviour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    internal class UpgradeTranslationMemoryFromActionMetaData : IActionMetaData
    {
        public string Id => "UpgradeTranslationMemoryFromAction";
        public string Text => StringResources.UpgradeTranslationMemoryFromAction_Text;
        public string TooltipText => StringResources.UpgradeTranslationMemoryFromAction_ToolTip;
        public Icon Icon => ImageResources.MigrateTranslationMemory;
        public ActionSize Size => ActionSize.LargeSize;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.StudioContextMenu;
        public string TargetCommandBarSiteId => "TranslationMemoryManagerView";
        public string Category => StringResources.Category_TMManagement;
        /// <summary>
        /// Users cannot change this command's shortcut, and the entry lists no extra locations.
        /// </summary>
        public bool CanChangeShortcut => false;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(UpgradeTranslationMemoryFromAction);
        public IEnumerable<IActionLocation> Locations => new IActionLocation[] { };
    }
}
