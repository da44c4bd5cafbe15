/*
 * Registers an editor-view command that activates the current row when the active editing view is
 * side-by-side. The info class supplies the command's id, text, tooltip, category, icon and size.
 * It places the command on the "EditorView" control site, lets users change its shortcut and links
 * it to the action type. The action sets the same icon in its constructor.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	internal class ActivateRowActionInfo : IActionMetaData
	{
		public string Id => "ActivateRowAction";
		public string Text => StringResources.ActivateRowAction;
		public string TooltipText => StringResources.ActivateRowAction_Description;
		public string Category => StringResources.Category_Editor;
		public Icon Icon => ImageResources.ActivateRow;

		public Garletor.Platform.Interfaces.CommandBars.ActionSize Size => Garletor.Platform.Interfaces.CommandBars.ActionSize.Large;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.Control;
		public string TargetCommandBarSiteId => "EditorView";

		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;

		public Type ActionType => typeof(ActivateRowAction);
		/// <summary>
		/// No extra locations, so the command appears only through its target command bar site.
		/// </summary>
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}


	/// <summary>
	/// Default key combination; users may change it because CanChangeShortcut is true.
	/// </summary>
	[Shortcut(Keys.MButton | Keys.Space | Keys.Alt)]
	internal class ActivateRowAction : AbstractActiveRangeAction
	{
		public ActivateRowAction(IEditorService editorService)
		  : base("ActivateRowAction", StringResources.ActivateRowAction, editorService)
		{
			Icon = ImageResources.ActivateRow;
		}

		/// <summary>
		/// Does nothing when the active view is missing or is not a side-by-side view.
		/// </summary>
		public override void Execute()
		{
		  (ActiveEditingView as ISideBySideDocumentEditingView)?.ActivateCurrentRow();
		}
	}
}
