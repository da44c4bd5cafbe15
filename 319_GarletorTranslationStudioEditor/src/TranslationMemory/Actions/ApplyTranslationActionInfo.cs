/*
 * Metadata for ApplyTranslationAction: a small, user-visible action on the EditorView document
 * site, in the translation memory window category, with a shortcut users may change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    internal class ApplyTranslationActionInfo : IActionMetaData
    {
        public string Id => "ApplyTranslationAction";

        public string Text => StringResources.ApplyTranslationAction_Name;

        public string TooltipText => StringResources.ApplyTranslationAction_Description;

        /// <summary>
        /// Reuses the ApplyActiveSegmentTranslationAction icon. The two actions look the same,
        /// while their text and tooltip come from separate resources.
        /// </summary>
        public Icon Icon => ImageResources.ApplyActiveSegmentTranslationAction;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Document;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor_TMWindow;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(ApplyTranslationAction);

        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
        public ActionSize Size => ActionSize.Small;
    }
}
