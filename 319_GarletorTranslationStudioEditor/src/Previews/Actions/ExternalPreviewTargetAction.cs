/*
 * Binds Ctrl+Shift+P to regenerating the application-level preview for the target document, using
 * GenerateType.ExternalTarget. The constructor stores the manager in _previewManager, and
 * IsActionEnabled asks it whether that type can be generated. Execute runs only while Enabled is
 * true.
 */
using System.Windows.Forms;

using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Editor.Previews.Actions
{
	[Shortcut(Keys.P | Keys.Shift | Keys.Control)]
	internal class ExternalPreviewTargetAction : AbstractPreviewButtonAction
	{
		#region Constructor
		public ExternalPreviewTargetAction(IApplicationPreviewManager previewManager, IActiveDocumentCondition condition) : base(condition)
		{
			_previewManager = previewManager;
		}
		#endregion Constructor

		#region Protected methods
		public override void Execute()
		{
			if (Enabled)
			{
				_previewManager.RegeneratePreview(GenerateType.ExternalTarget);
			}
		}

		protected override bool IsActionEnabled()
		{
			return _previewManager.IsGenerateTypeEnabled(GenerateType.ExternalTarget);
		}
		#endregion Protected methods
	}
}
