using System;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.Previews.Actions
{
	/// <summary>
	/// Base of the preview buttons: enabled while a document is active and the preview manager the action sets
	/// (the application's or the editor window's) offers the kind of preview the action asks for; the derived action
	/// regenerates that preview.
	/// </summary>
	internal abstract class AbstractPreviewButtonAction : AbstractAction
	{
		private readonly IActiveDocumentCondition _condition;

		protected IPreviewManager _previewManager;

		protected AbstractPreviewButtonAction(IActiveDocumentCondition condition)
		{
			_condition = condition;
		}

		protected override void OnInit()
		{
			base.OnInit();
			_condition.ValueChanged += Condition_ValueChanged;
			if (_previewManager != null)
			{
				_previewManager.PreviewSetsChanged += PreviewManager_Changed;
				_previewManager.SelectedPreviewSetChanged += PreviewManager_Changed;
			}
			UpdateEnabled();
		}

		/// <summary>
		/// Whether the preview manager offers the action's preview; the default action asks for the kind last
		/// generated.
		/// </summary>
		protected virtual bool IsActionEnabled()
		{
			return _previewManager != null && _previewManager.IsGenerateTypeEnabled(_previewManager.SelectedGenerateType);
		}

		private void Condition_ValueChanged(ICondition condition)
		{
			UpdateEnabled();
		}

		private void PreviewManager_Changed(object sender, EventArgs e)
		{
			UpdateEnabled();
		}

		private void UpdateEnabled()
		{
			Enabled = _condition.Value && IsActionEnabled();
		}
	}
}
