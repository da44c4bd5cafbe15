/*
 * Pairs the command-bar metadata for a tag protection toggle with the action that applies it to
 * the active side-by-side editing view. The action copies the view's EnableTagProtection flag into
 * Checked whenever the active view changes, and Execute writes Checked back to the view. The
 * action is enabled only while the active editing view is side-by-side.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Implementation.Editor;
using System;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	internal class EnableTagProtectionActionInfo : IActionMetaData
	{
		public string Id => "TranslatableDocumentEditor.EnableTagProtectionAction";

		public string Text => StringResources.EnableTagProtectionAction;

		public string TooltipText => StringResources.EnableTagProtectionAction_ToolTip;

		public string Category => StringResources.Category_Editor;

		public System.Drawing.Icon Icon => ImageResources.EnableTagProtection;

		public ActionSize Size => ActionSize.Large;

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.DynamicSite;

		public string TargetCommandBarSiteId => "EditorView";

		public bool CanChangeShortcut => false;

		public bool VisibleToUsers => true;

		public System.Type ActionType => typeof(EnableTagProtectionAction);

		public System.Collections.Generic.IEnumerable<IActionLocation> Locations => new IActionLocation[0];
	}

	internal class EnableTagProtectionAction : AbstractActiveDocumentEditingViewAction
	{
		/// <summary>
		/// Uses the same id string as EnableTagProtectionActionInfo.Id.
		/// </summary>
		public EnableTagProtectionAction(IEditorService editorService) : base(
			"TranslatableDocumentEditor.EnableTagProtectionAction",
			StringResources.EnableTagProtectionAction,
			editorService)
		{
			Style = ActionStyle.IconTextInMenu;
		}

		protected override void OnInit()
		{
			base.OnInit();
			// Calls UpdateAction once at init, before any active-view change has been seen.
			UpdateAction();
		}

		protected override void OnActiveViewChanged()
		{
			base.OnActiveViewChanged();
			// The cast gives null when no view is active or the view is not side-by-side; Checked
			// then keeps its previous value.
			if (ActiveSideBySideEditingView != null)
			{
				Checked = ActiveSideBySideEditingView.EnableTagProtection;
			}
		}

		protected override bool IsActionEnabled()
		{
			return base.IsActionEnabled() && ActiveSideBySideEditingView != null;
		}

		public override void Execute()
		{
			// Assumes a side-by-side view is active, the same condition IsActionEnabled requires.
			ActiveSideBySideEditingView.EnableTagProtection = Checked;
		}

		/// <summary>
		/// Re-evaluated with an 'as' cast on every read, so it follows whichever view is active at
		/// that moment.
		/// </summary>
		private ISideBySideDocumentEditingView ActiveSideBySideEditingView => ActiveEditingView as ISideBySideDocumentEditingView;
	}
}
