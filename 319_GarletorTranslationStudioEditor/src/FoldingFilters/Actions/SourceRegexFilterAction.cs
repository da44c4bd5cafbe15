/*
 * An editor-view command, bound to Alt+F6, that filters rows by matching the provider's regular
 * expression against source text. The metadata gives it a huge button, unlike the large buttons of
 * the other folding actions. Enabled follows the active-document-view condition, which is read at
 * init and on each change. Execute only switches the filter type and applies the filter when the
 * stored expression passes validation.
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
	internal class SourceRegexFilterActionInfo : IActionMetaData
	{
		public string Id => "FoldingToolBar_SourceRegexFilterAction";
		public string Text => StringResources.SourceRegexFilterAction_Name;
		public string TooltipText => StringResources.SourceRegexFilterAction_Description;
		public Icon Icon => ImageResources.SourceRegexFilter;
		public ActionSize Size => ActionSize.Huge;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.View;
		public string TargetCommandBarSiteId => "EditorView";
		public string Category => StringResources.Category_Editor;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(SourceRegexFilterAction);
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}

	/// <summary>
	/// Alt+F6 is the source variant; the target regex action uses Shift+Alt+F6.
	/// </summary>
	[Shortcut(Keys.F6 | Keys.Alt)]
	internal class SourceRegexFilterAction : AbstractAction
	{
		private readonly IFoldingFilterProvider _foldingFilterProvider;
		private readonly IActiveDocumentViewCondition _condition;

		public SourceRegexFilterAction(IFoldingFilterProvider foldingFilterProvider, IActiveDocumentViewCondition condition)
		{
			_foldingFilterProvider = foldingFilterProvider;
			_condition = condition;
		}

		protected override void OnInit()
		{
			base.OnInit();
			// OnInit subscribes to changes and also sets Enabled once, so the button starts in the
			// right state without waiting for an event.
			_condition.ValueChanged += _condition_ValueChanged;
			Enabled = _condition.Value;
		}

		private void _condition_ValueChanged(ICondition condition)
		{
			Enabled = _condition.Value;
		}

		public override void Execute()
		{
			// If validation fails, nothing changes: RegexFilterType keeps its previous value and
			// no filter is applied.
			if (_foldingFilterProvider.ValidateRegularExpression(_foldingFilterProvider.RegularExpression))
			{
				// The type must be set before ApplyCurrentFilter, because that call uses the
				// provider's current settings.
				_foldingFilterProvider.RegexFilterType = RegexFilterType.Source;
				_foldingFilterProvider.ApplyCurrentFilter();
			}
		}
	}
}
