/*
 * Binds Ctrl+R to regenerating the control-level preview in the generate type the manager
 * currently has selected, so a refresh repeats the current view instead of switching it. Execute
 * calls the manager directly, without reading Enabled first.
 */
using System.Windows.Forms;

using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Editor.Previews.Actions
{
	[Shortcut(Keys.R | Keys.Control)]
	internal class InternalPreviewRefreshAction : AbstractPreviewButtonAction
	{
		#region Constructor
		public InternalPreviewRefreshAction(IControlPreviewManager previewManager, IActiveDocumentCondition condition) : base(condition)
		{
			_previewManager = previewManager;
		}
		#endregion Constructor

		#region Protected methods
		public override void Execute()
		{
			_previewManager.RegeneratePreview(_previewManager.SelectedGenerateType);
		}
		#endregion Protected methods
	}
}
