/*
 * Binds Ctrl+Shift+Y to regenerating the application-level preview from the source document, using
 * GenerateType.ExternalOriginal. The constructor stores the manager in _previewManager, and
 * IsActionEnabled asks it whether that type can be generated. Execute does nothing unless Enabled
 * is true.
 */
using System.Windows.Forms;

using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Editor.Previews.Actions
{
	[Shortcut(Keys.Y | Keys.Shift | Keys.Control)]
	internal class ExternalPreviewSourceAction : AbstractPreviewButtonAction
	{
		#region Constructor
		public ExternalPreviewSourceAction(IApplicationPreviewManager previewManager, IActiveDocumentCondition condition) : base(condition)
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
