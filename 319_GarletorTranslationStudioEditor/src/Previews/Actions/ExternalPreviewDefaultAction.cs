using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.Previews.Actions
{
	/// <summary>
	/// Regenerates the kind of external preview last generated (a target preview at first).
	/// </summary>
	internal class ExternalPreviewDefaultAction : AbstractPreviewButtonAction
	{
		public ExternalPreviewDefaultAction(IApplicationPreviewManager previewManager, IActiveDocumentCondition condition) : base(condition)
		{
			_previewManager = previewManager;
		}

		public override void Execute()
		{
			if (Enabled)
			{
				_previewManager.RegeneratePreview(_previewManager.SelectedGenerateType);
			}
		}
	}
}
