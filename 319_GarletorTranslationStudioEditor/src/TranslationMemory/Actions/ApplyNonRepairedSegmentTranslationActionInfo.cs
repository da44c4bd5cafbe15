/*
 * Metadata for ApplyNonRepairedSegmentTranslationAction: a small, user-visible action on the
 * EditorView document site, in the translation memory window category, with a changeable shortcut.
 */
using System;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    internal class ApplyNonRepairedSegmentTranslationActionInfo : IActionMetaData
    {
        /// <summary>
        /// The Id leaves out the word Segment, which appears in the class and action type names.
        /// Any lookup of this action must use this exact string.
        /// </summary>
        public string Id => "ApplyNonRepairedTranslationAction";

        public string Text => StringResources.ApplyActiveSegmentNonRepairTranslationAction_Name;

        public string TooltipText => StringResources.ApplyActiveSegmentNonRepairTranslationAction_Description;

        /// <summary>
        /// Has its own icon, different from the one shared by the other two apply-translation
        /// metadata classes.
        /// </summary>
        public Icon Icon => ImageResources.ApplyNonRepairedTranslationAction;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Document;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category =>StringResources.Category_Editor_TMWindow;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(ApplyNonRepairedSegmentTranslationAction);

        public System.Collections.Generic.IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();

        public ActionSize Size => ActionSize.Small;
    }
}
