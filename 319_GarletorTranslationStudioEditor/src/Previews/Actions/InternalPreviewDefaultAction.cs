/*
 * Binds Ctrl+E to regenerating the control-level preview in whichever generate type the manager
 * reports as selected. The class does not override IsActionEnabled, which leaves that check to the
 * base class. Execute does nothing unless Enabled is true.
 */
using System.Windows.Forms;

using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Editor.Previews.Actions
{
	[Shortcut(Keys.E | Keys.Control)]
	internal class InternalPreviewDefaultAction : AbstractPreviewButtonAction
	{
		#region Constructor
		public InternalPreviewDefaultAction(IControlPreviewManager previewManager, IActiveDocumentCondition condition) : base(condition)
		{
			_previewManager = previewManager;
		}
		#endregion Constructor

		#region Protected methods
		public override void Execute()
		{
			if (Enabled)
			{
				_previewManager.RegeneratePreview(_previewManager.SelectedGenerateType);
			}
		}
		#endregion Protected methods
	}
}
