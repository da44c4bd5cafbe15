/*
 * Metadata for the select-all-segments action. It gives the command bar system its text, tooltip
 * and category from string resources, no icon, and a control placement on the editor view site.
 * ActionType links the metadata to the action class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    internal class SelectAllSegmentsActionInfo : IActionMetaData
    {
        /// <summary>
        /// Same literal the action passes to its base constructor, so the two must change together.
        /// </summary>
        public string Id => "SelectAllSegmentsAction";

        public string Text => StringResources.SelectAllSegmentsAction_Name;

        public string TooltipText => StringResources.SelectAllSegmentsAction_Description;

        public string Category => StringResources.Category_Editor;

        public Icon Icon => null;

        public ActionSize Size => ActionSize.FillRemaining;


        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Control;

        public string TargetCommandBarSiteId => EditorSiteIds.EditorView;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(SelectAllSegmentsAction);

        /// <summary>
        /// No extra placements are listed, so the action appears only through its target site.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
