/*
 * Registers an editor-view command, bound to Ctrl+Shift+F6, that asks the translatable document
 * editor to activate its display filters. The metadata class tells the command bar which site,
 * category, text and size to use and which action type it describes. The action's Enabled state
 * follows an active-document condition: it is read once at init and again on each change event.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Actions
{
	internal class ActivateDisplayFilterFoldingFiltersActionInfo : IActionMetaData
	{
		public string Id => "ActivateDisplayFilterFoldingFiltersAction";
		public string Text => StringResources.ActivateDisplayFilterFoldingFiltersAction_Name;
		public string TooltipText => StringResources.ActivateDisplayFilterFoldingFiltersAction_Name;
		public string Category => StringResources.Category_Editor;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.View;
		public string TargetCommandBarSiteId => "EditorView";
		public bool VisibleToUsers => true;
		public Icon Icon => null;
		public ActionSize Size => ActionSize.Large;
		public bool CanChangeShortcut => true;
		public Type ActionType => typeof(ActivateDisplayFilterFoldingFiltersAction);
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}

	/// <summary>
	/// F6 combined with both Shift and Control gives Ctrl+Shift+F6. The Alt variants of F6 belong
	/// to the regex filter actions.
	/// </summary>
	[Shortcut(Keys.F6 | Keys.Shift | Keys.Control)]
	internal class ActivateDisplayFilterFoldingFiltersAction : AbstractAction
	{
		private readonly ITranslatableDocumentEditor _translatableDocumentEditor;
		private readonly IActiveDocumentCondition _condition;

		public ActivateDisplayFilterFoldingFiltersAction(ITranslatableDocumentEditor translatableDocumentEditor, IActiveDocumentCondition condition)
		{
			_translatableDocumentEditor = translatableDocumentEditor;
			_condition = condition;
		}

		protected override void OnInit()
		{
			base.OnInit();
			// The handler only reacts to later changes, so Enabled is also set directly on the
			// next line to match the condition's current value.
			_condition.ValueChanged += _condition_ValueChanged;
			Enabled = _condition.Value;
		}

		private void _condition_ValueChanged(ICondition condition)
		{
			Enabled = _condition.Value;
		}

		/// <summary>
		/// Execute does no work of its own and passes straight through to the editor. It makes no
		/// check of the condition here.
		/// </summary>
		public override void Execute()
		{
			_translatableDocumentEditor.ActivateDisplayFilters();
		}
	}
}
