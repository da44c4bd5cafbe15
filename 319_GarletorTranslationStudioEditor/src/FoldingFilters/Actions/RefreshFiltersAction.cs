/*
 * An editor-view command that re-applies the folding filter provider's current filter, shown with
 * a funnel icon under the apply-filter name. The action is enabled only while the
 * active-document-view condition holds. It reads that condition at init and again whenever it
 * raises ValueChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Actions
{
	internal class RefreshFiltersActionInfo : IActionMetaData
	{
		public string Id => "FoldingToolBar_RefreshFiltersAction";
		public string Text => StringResources.ApplyFilterAction_Name;
		public string TooltipText => StringResources.ApplyFilterAction_Description;
		public Icon Icon => ImageResources.funnel;
		public ActionSize Size => ActionSize.Large;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.View;
		public string TargetCommandBarSiteId => "EditorView";
		public string Category => StringResources.Category_Editor;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(RefreshFiltersAction);
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}

	internal class RefreshFiltersAction : AbstractAction
	{
		private readonly IFoldingFilterProvider _foldingFilterProvider;
		private readonly IActiveDocumentViewCondition _condition;

		/// <summary>
		/// The provider and condition are only stored here. Nothing is read from the condition
		/// until OnInit runs.
		/// </summary>
		public RefreshFiltersAction(IFoldingFilterProvider foldingFilterProvider, IActiveDocumentViewCondition condition)
		{
			_foldingFilterProvider = foldingFilterProvider;
			_condition = condition;
		}

		protected override void OnInit()
		{
			base.OnInit();
			// Subscribing keeps Enabled in step with later changes. The assignment below covers
			// the value that already holds at init.
			_condition.ValueChanged += _condition_ValueChanged;
			Enabled = _condition.Value;
		}

		private void _condition_ValueChanged(ICondition condition)
		{
			Enabled = _condition.Value;
		}

		public override void Execute()
		{
			// The provider applies its current filter with whatever settings it holds at that
			// moment, such as its regex filter type. This action changes none of them.
			_foldingFilterProvider.ApplyCurrentFilter();
		}
	}
}
