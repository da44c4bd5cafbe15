/*
 * Metadata for AddNewTranslationToTranslationMemoryAction: a small, user-visible action on the
 * EditorView document site, in the translation memory window category.
 */
using System;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.TranslationMemory.Actions
{
    internal class AddNewTranslationToTranslationMemoryActionInfo : IActionMetaData
    {
        public string Id => "AddNewTranslationToTranslationMemoryAction";
        public string Text => StringResources.AddNewTranslationToTranslationMemoryAction_Name;
        public string TooltipText => StringResources.AddNewTranslationToTranslationMemoryAction_Description;
        public ActionSize Size => ActionSize.Small;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Document;
        public string TargetCommandBarSiteId => "EditorView";
        /// <summary>
        /// Lets users rebind the Ctrl+Shift+U default that the Shortcut attribute declares on the
        /// action class.
        /// </summary>
        public bool CanChangeShortcut => true;
        public Type ActionType => typeof(AddNewTranslationToTranslationMemoryAction);
        /// <summary>
        /// Declares no extra locations beyond the site type and site id.
        /// </summary>
        public System.Collections.Generic.IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
        public Icon Icon => ImageResources.AddNewTranslationToTranslationMemoryAction_Icon;
        public string Category => StringResources.Category_Editor_TMWindow;
        public bool VisibleToUsers => true;
    }
}
