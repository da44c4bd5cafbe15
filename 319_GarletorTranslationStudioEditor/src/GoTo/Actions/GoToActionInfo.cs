/*
 * Describes a fixed editor command for the command-bar framework. Every property returns a
 * constant or a resource value: a large icon-with-text button on the "EditorView" custom editor
 * site, with a shortcut users may rebind. GoToAction is named as the type that performs the
 * command.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Editor.GoTo.Actions
{
    internal class GoToActionInfo : IActionMetaData
    {
        public string Id => "EditorView.EditMenu.GoTo";

        public string Text => StringResources.GoToAction_Name;

        public string TooltipText => StringResources.GoToAction_Description;

        public Icon Icon => ImageResources.nav_right_blue;

        public ActionSize Size => ActionSize.LargeWithText;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.CustomEditor;

        public string TargetCommandBarSiteId => "EditorView";

        public string Category => StringResources.Category_Editor;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public Type ActionType => typeof(GoToAction);

        /// <summary>
        /// Each read builds a new empty array, so the command declares no locations.
        /// </summary>
        public IEnumerable<IActionLocation> Locations => new IActionLocation[] { };
    }
}
