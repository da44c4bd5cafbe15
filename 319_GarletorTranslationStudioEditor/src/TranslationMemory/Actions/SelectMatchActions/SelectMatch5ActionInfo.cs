/*
 * Supplies the command-bar framework with the metadata for SelectMatch5Action: its id, display
 * texts, shortcut settings and placement in the translation memory view part.
 */
namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions.SelectMatchActions
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using Garletor.Platform.Interfaces.CommandBars;

    internal class SelectMatch5ActionInfo : IActionMetaData
    {
        public string Id => @"SelectMatch5Action";
        public string Text => StringResources.SelectMatch5Action_Name;
        public string TooltipText => StringResources.SelectMatch5Action_Description;
        /// <summary>
        /// No icon is given, unlike the next and previous match actions.
        /// </summary>
        public Icon Icon => null;
        public ActionSize Size => ActionSize.Large;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.GARLETORMultiTermViewPart;
        public string TargetCommandBarSiteId => @"EditorView.TranslationMemoryViewPart";
        public string Category => StringResources.Category_Editor_TMWindow;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        /// <summary>
        /// Links this metadata to the action class that runs.
        /// </summary>
        public Type ActionType => typeof(SelectMatch5Action);
        /// <summary>
        /// An empty array rather than null, so it can be enumerated without a check.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
