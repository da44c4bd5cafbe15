/*
 * Supplies the command-bar framework with the metadata for SelectPreviousMatchAction: its id,
 * texts, icon, shortcut settings and placement in the translation memory view part.
 */
namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions.SelectMatchActions
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using Garletor.Platform.Interfaces.CommandBars;

    internal class SelectPreviousMatchActionInfo : IActionMetaData
    {
        /// <summary>
        /// The id follows the action type's name rather than this class's name.
        /// </summary>
        public string Id => @"SelectPreviousMatchAction";
        public string Text => StringResources.SelectPreviousMatchAction_Name;
        public string TooltipText => StringResources.SelectPreviousMatchAction_Description;
        public Icon Icon => ImageResources.SelectPreviousMatchAction;
        public ActionSize Size => ActionSize.Large;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.GARLETORMultiTermViewPart;
        public string TargetCommandBarSiteId => @"EditorView.TranslationMemoryViewPart";
        public string Category => StringResources.Category_Editor_TMWindow;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        /// <summary>
        /// Links this metadata to the action class that runs.
        /// </summary>
        public Type ActionType => typeof(SelectPreviousMatchAction);
        /// <summary>
        /// An empty array rather than null, so it can be enumerated without a check.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
