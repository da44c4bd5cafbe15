/*
 * Supplies fixed metadata for the ribbon action that spell-checks the whole document: its id,
 * localized text, category, icon and large size on the EditorView ribbon site. ActionType tells
 * the command-bar host to create SpellCheckDocumentAction, and the empty Locations declares no
 * extra placements.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Editor;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Editor.SpellChecker.Actions
{
	class SpellCheckDocumentActionInfo : IActionMetaData
	{
		public string Id => "SpellCheckDocumentAction";

		public string Text => StringResources.SpellCheckDocumentAction;

		public string TooltipText => StringResources.SpellCheckDocumentAction;

		public string Category => StringResources.Category_Editor;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Ribbon;

		public string TargetCommandBarSiteId => "EditorView";

		public Icon Icon => PluginResources.SpellCheckDocumentAction_Icon;

		public bool CanChangeShortcut => true;

		public bool VisibleToUsers => true;

		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();

		public Type ActionType => typeof(SpellCheckDocumentAction);

		public ActionSize Size => ActionSize.Large;
	}
}
