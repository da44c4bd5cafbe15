/*
 * Binds Ctrl+Q to regenerating the control-level preview from the source document via
 * GenerateType.ExternalOriginal, the same type the external source action uses. IsActionEnabled
 * asks the stored manager whether that type is available, and Execute does nothing unless Enabled
 * is true.
 */
using System.Windows.Forms;

using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Editor.Previews.Actions
{
	[Shortcut(Keys.Q | Keys.Control)]
	internal class InternalPreviewSourceAction : AbstractPreviewButtonAction
	{
		#region Constructor
		public InternalPreviewSourceAction(IControlPreviewManager previewManager, IActiveDocumentCondition condition) : base(condition)
		{
			_previewManager = previewManager;
		}
		#endregion Constructor

		#region Protected methods
		public override void Execute()
		{
			if (Enabled)
			{
				_previewManager.RegeneratePreview(GenerateType.ExternalOriginal);
			}
		}

		protected override bool IsActionEnabled()
		{
			return _previewManager.IsGenerateTypeEnabled(GenerateType.ExternalOriginal);
		}
		#endregion Protected methods
	}
}
