/*
 * Supplies the command-bar framework with the metadata for SelectMatch6Action: its id, display
 * texts, shortcut settings and placement in the translation memory view part.
 */
namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions.SelectMatchActions
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using Garletor.Platform.Interfaces.CommandBars;

    internal class SelectMatch6ActionInfo : IActionMetaData
    {
        public string Id => @"SelectMatch6Action";
        public string Text => StringResources.SelectMatch6Action_Name;
        public string TooltipText => StringResources.SelectMatch6Action_Description;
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
        public Type ActionType => typeof(SelectMatch6Action);
        /// <summary>
        /// An empty array rather than null, so it can be enumerated without a check.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
