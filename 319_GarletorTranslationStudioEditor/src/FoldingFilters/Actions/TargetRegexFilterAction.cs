/*
 * An editor-view command, bound to Shift+Alt+F6, that filters rows by matching the provider's
 * regular expression against target text. Apart from the target filter type, shortcut, id,
 * resources and large size, it works like the source regex command. Enabled tracks the
 * active-document-view condition, and Execute validates the stored expression before it switches
 * the type and applies the filter.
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
	internal class TargetRegexFoldingActionInfo : IActionMetaData
	{
		public string Id => "FoldingToolBar_TargetRegexFilterAction";
		public string Text => StringResources.TargetRegexFilterAction_Name;
		public string TooltipText => StringResources.TargetRegexFilterAction_Description;
		public Icon Icon => ImageResources.TargetRegexFilter;
		public ActionSize Size => ActionSize.Large;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.View;
		public string TargetCommandBarSiteId => "EditorView";
		public string Category => StringResources.Category_Editor;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(TargetRegexFoldingAction);
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}

	/// <summary>
	/// Shift is what sets this shortcut apart from the source regex action's Alt+F6.
	/// </summary>
	[Shortcut(Keys.F6 | Keys.Shift | Keys.Alt)]
	internal class TargetRegexFoldingAction : AbstractAction
	{
		private readonly IFoldingFilterProvider _foldingFilterProvider;
		private readonly IActiveDocumentViewCondition _condition;

		public TargetRegexFoldingAction(IFoldingFilterProvider foldingFilterProvider, IActiveDocumentViewCondition condition)
		{
			_foldingFilterProvider = foldingFilterProvider;
			_condition = condition;
		}

		protected override void OnInit()
		{
			base.OnInit();
			// The event keeps Enabled current after init, and the next line sets the starting
			// value.
			_condition.ValueChanged += _condition_ValueChanged;
			Enabled = _condition.Value;
		}

		private void _condition_ValueChanged(ICondition condition)
		{
			Enabled = _condition.Value;
		}

		public override void Execute()
		{
			// An expression that fails validation leaves the provider untouched, so the previous
			// filter type and results stay in place.
			if (_foldingFilterProvider.ValidateRegularExpression(_foldingFilterProvider.RegularExpression))
			{
				// Setting Target before applying is what makes the shared RegularExpression match
				// target text rather than source text.
				_foldingFilterProvider.RegexFilterType = RegexFilterType.Target;
				_foldingFilterProvider.ApplyCurrentFilter();
			}
		}
	}
}
