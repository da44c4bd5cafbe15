using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Terminology.Actions.Conditions;

namespace Garletor.TranslationStudio.Editor.Terminology.Actions
{
	/// <summary>
	/// Toggle action; the button's checked state is copied to the search window on each execute.
	/// </summary>
	public class FuzzySearch : AbstractEditorViewAction
	{
		private readonly IEditorService _editorService;

		public FuzzySearch(IEditorService editorService, IStudioWindow studioWindow)
			: base("MultiTermFuzzySearchAction", StringResources.MultiTermFuzzySearchAction, editorService)
		{
			_editorService = editorService;

			Style = ActionStyle.Toggle;
			// Starts unchecked, matching fuzzy search being off until the user toggles it.
			Checked = false;
			Icon = ImageResources.FuzzySearch;
			ToolTipText = StringResources.MultiTermFuzzySearchAction;

			EnabledCondition = new TermbaseConnectedCondition {ServiceContext = studioWindow.ServiceContext};
		}

		public override void Execute()
		{
			// Relies on the toggle style having flipped Checked before Execute runs.
			_editorService.TermbaseSearchWindow.FuzzySearch = Checked;
		}
	}
}
