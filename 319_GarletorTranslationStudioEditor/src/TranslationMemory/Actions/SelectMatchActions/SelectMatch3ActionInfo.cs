/*
 * Supplies the command-bar framework with the metadata for SelectMatch3Action: its id, display
 * texts, shortcut settings and placement in the translation memory view part.
 */
namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions.SelectMatchActions
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using Garletor.Platform.Interfaces.CommandBars;

    internal class SelectMatch3ActionInfo : IActionMetaData
    {
        /// <summary>
        /// The id carries the same number as the action type below.
        /// </summary>
        public string Id => @"SelectMatch3Action";
        public string Text => StringResources.SelectMatch3Action_Name;
        public string TooltipText => StringResources.SelectMatch3Action_Description;
        public Icon Icon => null;
        public ActionSize Size => ActionSize.Large;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.GARLETORMultiTermViewPart;
        public string TargetCommandBarSiteId => @"EditorView.TranslationMemoryViewPart";
        public string Category => StringResources.Category_Editor_TMWindow;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(SelectMatch3Action);
        /// <summary>
        /// An empty array rather than null, so it can be enumerated without a check.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
