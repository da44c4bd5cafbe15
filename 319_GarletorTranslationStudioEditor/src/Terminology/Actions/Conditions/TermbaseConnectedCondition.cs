using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.Terminology.Actions.Conditions
{
	/// <summary>
	/// True while a termbase is connected: the editor's active document's termbase provider has an active termbase (the
	/// first of its project's enabled termbases). Follows the active document.
	/// </summary>
	internal class TermbaseConnectedCondition : ActiveDocumentCondition
	{
		public TermbaseConnectedCondition(IEditorService editorService) : base(editorService)
		{
		}

		protected override bool GetValue()
		{
			return base.GetValue() && ((ITranslatableDocument)EditorService.ActiveDocument).TermbaseProvider.IsConnected;
		}
	}
}
