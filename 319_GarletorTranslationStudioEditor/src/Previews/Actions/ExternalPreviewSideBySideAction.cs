/*
 * Binds Ctrl+Shift+B to regenerating the application-level preview in side-by-side mode. The
 * constructor keeps the preview manager in _previewManager. IsActionEnabled asks that manager
 * whether side-by-side generation is available, and Execute regenerates only while Enabled is
 * true.
 */
using System.Windows.Forms;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Editor.Previews.Actions
{
	[Shortcut(Keys.B | Keys.Shift | Keys.Control)]
	internal class ExternalPreviewSideBySideAction : AbstractPreviewButtonAction
	{
		#region Constructor
		public ExternalPreviewSideBySideAction(IApplicationPreviewManager previewManager, IActiveDocumentCondition condition) : base(condition)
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
