/*
 * Metadata for ApplyFragmentMatchAction: a small, user-visible action on the EditorView document
 * site, in the translation memory window category.
 */
using System;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    internal class ApplyFragmentMatchActionInfo : IActionMetaData
    {
        /// <summary>
        /// This Id, together with its own name and description resources, distinguishes this action
        /// from the other EditorView actions.
        /// </summary>
        public string Id => "ApplyFragmentMatchAction";

        public string Text => StringResources.ApplyFragmentMatchAction_Name;

        public string TooltipText => StringResources.ApplyFragmentMatchAction_Description;

        public Icon Icon => ImageResources.ApplyFragmentMatchAction;

        public ActionSize Size => ActionSize.Small;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Document;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor_TMWindow;

        /// <summary>
        /// Lets users replace the Ctrl+Alt+M default declared on the action class.
        /// </summary>
        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(ApplyFragmentMatchAction);

        public System.Collections.Generic.IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
