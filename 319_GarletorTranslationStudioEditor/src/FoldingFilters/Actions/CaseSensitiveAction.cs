/*
 * A check-box command that switches folding filters between case-sensitive and case-insensitive
 * matching. The action reads the provider's flag when it is constructed. Each Execute writes
 * Checked back to the provider and refreshes the icon and tooltip so they show the active mode.
 * The metadata class supplies the case-sensitive icon and tooltip as the command-bar defaults.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Actions
{
	internal class CaseSensitiveActionInfo : IActionMetaData
	{
		public string Id => StringResources.FoldingFilter_CaseSensitiveAction;
		public string Text => StringResources.FoldingFilter_CaseSensitiveAction_Text;
		public string TooltipText => StringResources.FoldingFilter_CaseSensitiveToolTip;
		public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.View;
		public string TargetCommandBarSiteId => "EditorView";
		public string Category => StringResources.Category_Editor;
		public Icon Icon => ImageResources.CaseSensitive;
		public ActionSize Size => ActionSize.Large;
		public bool CanChangeShortcut => true;
		public bool VisibleToUsers => true;
		public Type ActionType => typeof(CaseSensitiveAction);
		public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}

	public class CaseSensitiveAction : AbstractAction, IDynamicAction
	{
		private readonly IFoldingFilterProvider _foldingFilterProvider;

		public CaseSensitiveAction(IFoldingFilterProvider foldingFilterProvider)
		{
			Style = ActionStyle.CheckBox;
			_foldingFilterProvider = foldingFilterProvider;
			// Checked starts from the provider, so the box matches the stored setting before the
			// first click.
			Checked = _foldingFilterProvider.CaseSensitive;
			SetIcon();
			SetToolTip();
		}

		public override void Execute()
		{
			// The provider receives whatever Checked holds when Execute runs; the action itself
			// never inverts it.
			_foldingFilterProvider.CaseSensitive = Checked;
			SetIcon();
			SetToolTip();
		}

		/// <summary>
		/// When Checked is true this shows the case-sensitive icon, otherwise the case-insensitive
		/// one. SetToolTip applies the same rule to the tooltip text.
		/// </summary>
		private void SetIcon()
		{
			Icon = Checked ? ImageResources.CaseSensitive : ImageResources.CaseInsensitive;
		}
		private void SetToolTip()
		{
			ToolTipText = Checked ? StringResources.FoldingFilter_CaseSensitiveToolTip : StringResources.FoldingFilter_CaseInsensitiveToolTip;
		}
	}
}
