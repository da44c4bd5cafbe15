/*
 * Describes the ribbon action that adds a TQA entry in the editor. It gives the action's id, its
 * localized text and tooltip, its category, its icon and its large size, and links the entry to
 * AddTQAAction. The action sits on the "EditorView" ribbon site, users can see it and change its
 * shortcut, and it lists no extra locations.
 */
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.Editor.TQA.Actions
{
    internal class AddTQAActionInfo : IActionMetaData
    {
        public string Id => "ReviewAction_TQA_Add";
        public string Text => StringResources.AddTQAAction;
        public string TooltipText => StringResources.AddTQAAction_Tooltip;
        public string Category => StringResources.Category_Editor;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;
        public string TargetCommandBarSiteId => "EditorView";
        public Icon Icon => ImageResources.message_edit_add;
        public ActionSize Size => ActionSize.Large;
        public Type ActionType => typeof(AddTQAAction);
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
