/*
 * Regenerates the control-level preview in side-by-side mode. It has no Shortcut attribute, so it
 * has no default key binding. The constructor stores the manager in _previewManager,
 * IsActionEnabled asks it whether side-by-side is available, and Execute runs only while Enabled
 * is true.
 */
using System.Windows.Forms;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Editor.Previews.Actions
{
	internal class InternalPreviewSideBySideAction : AbstractPreviewButtonAction
	{
		#region Constructor
		public InternalPreviewSideBySideAction(IControlPreviewManager previewManager, IActiveDocumentCondition condition) : base(condition)
		{
			_previewManager = previewManager;
		}
		#endregion Constructor

		#region Protected methods
		public override void Execute()
		{
			if (Enabled)
			{
				_previewManager.RegeneratePreview(GenerateType.SideBySide);
			}
		}

		protected override bool IsActionEnabled()
		{
			return _previewManager.IsGenerateTypeEnabled(GenerateType.SideBySide);
		}
		#endregion Protected methods
	}
}
