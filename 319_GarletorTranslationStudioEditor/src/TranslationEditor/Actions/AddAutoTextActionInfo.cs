/*
 * Describes the editor-view menu command for adding auto text: its id, texts, icon, category and
 * placement, with ActionType naming AddAutoTextAction as the type to create.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.AutoCorrect.Api;
using Garletor.TranslationStudio.Common.Editing;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	internal class AddAutoTextActionInfo : IActionMetaData
	{
		public string Id => "AddAutoTextAction";
		public string Text => StringResources.AddAutoTextAction;
		public string TooltipText => StringResources.AddAutoTextAction_Description;
		public string Category => StringResources.Category_Editor;

		public Icon Icon => PluginResources.AddAutoTextAction_Icon;

		public ActionSize Size => ActionSize.Normal;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Menu;
		public string TargetCommandBarSiteId => "EditorView";

		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		/// <summary>
		/// Only the type is given here, and the command is bound to it through this property.
		/// </summary>
		public Type ActionType => typeof(AddAutoTextAction);
		/// <summary>
		/// An empty array rather than null, so enumerating Locations yields nothing.
		/// </summary>
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}
}
