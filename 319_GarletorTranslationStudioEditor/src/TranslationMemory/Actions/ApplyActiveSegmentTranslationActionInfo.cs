/*
 * Metadata for ApplyActiveSegmentTranslationAction: a small, user-visible action on the EditorView
 * document site, in the translation memory window category, with a shortcut users may change.
 */
using System;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    internal class ApplyActiveSegmentTranslationActionInfo : IActionMetaData
    {
        public string Id => "ApplyActiveSegmentTranslationAction";

        public string Text => StringResources.ApplyActiveSegmentTranslationAction_Name;

        /// <summary>
        /// The tooltip comes from a separate description resource, unlike the concordance add-term
        /// action, which reuses its name.
        /// </summary>
        public string TooltipText => StringResources.ApplyActiveSegmentTranslationAction_Description;

        /// <summary>
        /// ApplyTranslationActionInfo uses this same icon, so the two actions look alike in command
        /// bars.
        /// </summary>
        public Icon Icon => ImageResources.ApplyActiveSegmentTranslationAction;

        public ActionSize Size => ActionSize.Small;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Document;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor_TMWindow;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(ApplyActiveSegmentTranslationAction);

        public System.Collections.Generic.IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
