/*
 * Metadata for the command that creates a new translation memory, linked to
 * NewTranslationMemoryAction through ActionType. Unlike its sibling entries, it targets the Studio
 * site type with a null site id and uses the half-width, regular-height size.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using System;
using System.Drawing;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
    /// <summary>
    /// Command that creates a new translation memory from scratch
    /// </summary>
    internal class NewTranslationMemoryActionMetaData : IActionMetaData
    {
        public string Id => "NewTranslationMemoryAction";
        public string Text => StringResources.NewTranslationMemoryAction_Text;
        public string TooltipText => StringResources.NewTranslationMemoryAction_ToolTip;
        public Icon Icon => ImageResources.NewTranslationMemoryAction;
        public ActionSize Size => ActionSize.HalfWidthRegularHeight;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Studio;
        /// <summary>
        /// The site id is left null here, while the dynamic-container entries name
        /// TranslationMemoryManagerView.
        /// </summary>
        public string TargetCommandBarSiteId => null;
        public string Category => StringResources.Category_TMManagement;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(NewTranslationMemoryAction);
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
