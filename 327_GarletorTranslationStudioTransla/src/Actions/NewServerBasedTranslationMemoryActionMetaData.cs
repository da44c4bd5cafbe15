/*
 * Describes the command that creates a server-based translation memory: its id, text and tooltip
 * resources, icon, large size, and its placement in the TranslationMemoryManagerView dynamic
 * container. ActionType links this metadata to NewServerBasedTranslationMemoryAction, and users
 * can change the shortcut.
 */
using System;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using System.Drawing;
using System.Collections.Generic;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    internal class NewServerBasedTranslationMemoryActionMetaData : IActionMetaData
    {
        public string Id => "NewServerBasedTranslationMemoryAction";
        public string Text => StringResources.NewServerBasedTranslationMemoryAction_Text;
        public string TooltipText => StringResources.NewServerBasedTranslationMemoryAction_ToolTip;
        public Icon Icon => ImageResources.NewServerBasedTranslationMemory;
        public ActionSize Size => ActionSize.Large;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.DynamicContainer;
        public string TargetCommandBarSiteId => "TranslationMemoryManagerView";
        public string Category => StringResources.Category_TMManagement;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(NewServerBasedTranslationMemoryAction);
        /// <summary>
        /// An empty array rather than null is returned, so callers can enumerate it without a null
        /// check.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
