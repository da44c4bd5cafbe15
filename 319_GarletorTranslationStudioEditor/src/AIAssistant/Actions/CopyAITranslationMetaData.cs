/*
 * Describes the copy action to the command framework: its fixed id, the action type to create, the
 * display text, icon and category, and no placement locations.
 */
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.Editor.AIAssistant.Actions
{
    /// <summary>
    /// Meta data class for CopyAITranslationAction
    /// </summary>
    internal class CopyAITranslationMetaData : IActionMetaData
    {
        /// <summary>
        /// The fixed string that identifies this action.
        /// </summary>
        public string Id { get { return "AIAssistant_CopySelectedTranslation"; } }
        /// <summary>
        /// Users may rebind the Ctrl+C shortcut declared on the action class.
        /// </summary>
        public bool CanChangeShortcut { get { return true; } }
        public bool VisibleToUsers { get { return true; } }
        public Type ActionType { get { return typeof(CopyAITranslationAction); } }
        /// <summary>
        /// No locations are given, so this metadata places the action on no menu or toolbar.
        /// </summary>
        public IEnumerable<IActionLocation> Locations { get { return Array.Empty<IActionLocation>(); } }
        public string Text { get { return StringResources.CopyAISegestedTranslation; } }
        public string TooltipText { get { return StringResources.CopyAISegestedTranslation; } }
        public Icon Icon { get { return ImageResources.CopyAction; } }
        public ActionSize Size { get { return ActionSize.Small; } }
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType { get { return PluginTargetCommandBarSiteType.Main; } }
        /// <summary>
        /// A null site id together with the Main site type names no specific command bar site.
        /// </summary>
        public string TargetCommandBarSiteId { get { return null; } }
        public string Category { get { return StringResources.AIAssistant; } }
    }
}
