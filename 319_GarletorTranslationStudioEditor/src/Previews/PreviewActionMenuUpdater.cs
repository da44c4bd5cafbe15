/*
 * Keeps a preview action menu, a type label and a control in step with the editor's application
 * preview manager. The constructor subscribes to the manager's selection and preview-set events.
 * Each event first picks the menu's current action from the selected generate type, then enables
 * the label and control only when a selected preview set holds a preview set.
 */
using System;
using System.Windows.Forms;

using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Previews;

namespace Garletor.TranslationStudio.Editor.Previews
{
	internal class PreviewActionMenuUpdater
	{
		private readonly IEditorService _editorService;
		private readonly ICommandBarDynamicActionMenu _previewViewActionMenu;
		private readonly ICommandBarLabel _previewTypeLabel;
		private readonly IPreviewManager _previewManager;
		private readonly Control _controlToEnable;

		/// <summary>
		/// Indexes into the menu's Actions list, so the menu must hold at least three actions in
		/// source, side-by-side, target order or SetControlAction throws.
		/// </summary>
		const int SOURCE_ACTION = 0;
		const int DUAL_ACTION = 1;
		const int TARGET_ACTION = 2;

		public PreviewActionMenuUpdater(IEditorService editorService, ICommandBarDynamicActionMenu previewViewActionMenum,
			ICommandBarLabel previewTypeLabel, Control controlToEnable)
		{

			this._editorService = editorService;
			this._previewViewActionMenu = previewViewActionMenum;
			this._previewTypeLabel = previewTypeLabel;
			this._controlToEnable = controlToEnable;
			this._previewManager = this._editorService.ApplicationPreviewManager;
			this._previewManager.SelectedPreviewSetChanged += _previewManager_SelectedPreviewSetChanged;
			this._previewManager.PreviewSetsChanged += _previewManager_PreviewSetsChanged;
			// Only the enabled state is set here; the menu's current action is first synced when
			// one of the two events fires.
			SetControlEnabledState();
		}

		void _previewManager_PreviewSetsChanged(object sender, EventArgs e)
		{
			SetControlAction();
			SetControlEnabledState();
		}

		private void SetControlAction()
		{
			// A generate type outside these three cases leaves CurrentAction unchanged.
			switch (this._previewManager.SelectedGenerateType)
			{
				case GenerateType.Source:
					_previewViewActionMenu.CurrentAction = _previewViewActionMenu.Actions[SOURCE_ACTION];
					break;
				case GenerateType.SideBySide:
					_previewViewActionMenu.CurrentAction = _previewViewActionMenu.Actions[DUAL_ACTION];
					break;
				case GenerateType.Target:
					_previewViewActionMenu.CurrentAction = _previewViewActionMenu.Actions[TARGET_ACTION];
					break;
			}
		}

		void _previewManager_SelectedPreviewSetChanged(object sender, EventArgs e)
		{
			SetControlAction();
			SetControlEnabledState();
		}

		/// <summary>
		/// Reads SelectedPreviewSet.PreviewSet without null checks, so a preview set must be
		/// selected before calling.
		/// </summary>
		GenerateType GetFallbackGenerateType(GenerateType suggestedDefaultType)
		{
			switch(suggestedDefaultType)
			{
				case GenerateType.Source:
					if (this._previewManager.SelectedPreviewSet.PreviewSet.Source != null)
					{
						return GenerateType.Source;
					}
					break;
				case GenerateType.Target:
					if (this._previewManager.SelectedPreviewSet.PreviewSet.Target != null)
					{
						return GenerateType.Target;
					}
					break;
				case GenerateType.SideBySide:
					if (this._previewManager.SelectedPreviewSet.PreviewSet.SideBySide != null)
					{
						return GenerateType.SideBySide;
					}
					break;
			}

			// When the suggested type has no preview, the order is Target, SideBySide, then
			// Source; for example, suggesting Source with only SideBySide present returns
			// SideBySide, and Target is returned when none exists.
			if (this._previewManager.SelectedPreviewSet.PreviewSet.Target != null)
			{
				return GenerateType.Target;
			}

			if (this._previewManager.SelectedPreviewSet.PreviewSet.SideBySide != null)
			{
				return GenerateType.SideBySide;
			}

			if (this._previewManager.SelectedPreviewSet.PreviewSet.Source != null)
			{
				return GenerateType.Source;
			}

			return GenerateType.Target;
		}

		private void SetControlEnabledState()
		{
			var enabled = this._previewManager.SelectedPreviewSet != null && this._previewManager.SelectedPreviewSet.PreviewSet != null;
			this._previewTypeLabel.Enabled = enabled;
			this._controlToEnable.Enabled = enabled;
		}
	}
}
