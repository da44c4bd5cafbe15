/*
 * Describes the ribbon action for the editor view: its id, texts, category and the
 * RepeatGoToAction type it names. It has no icon, and users may change its shortcut.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.GoTo.Actions
{
    internal class RepeatGoToActionInfo : IActionMetaData
    {
        public string Id => "EditorView.EditMenu.RepeatGoTo";
        public string Text => StringResources.RepeatGoToAction_Name;
        public string TooltipText => StringResources.RepeatGoToAction_Description;
        public Icon Icon => null;
        public ActionSize Size => default(ActionSize);
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
        public string TargetCommandBarSiteId => "EditorView";
        public string Category => StringResources.Category_Editor;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(RepeatGoToAction);
        /// <summary>
        /// No action locations are given, and each read returns a new empty array.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => new IActionLocation[0];
    }
}
