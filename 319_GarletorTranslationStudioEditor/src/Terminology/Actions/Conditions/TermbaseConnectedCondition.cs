using System;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.Terminology.Actions.Conditions
{
	/// <summary>
	/// True while the active translatable document's termbase provider is connected to a termbase (the project's first
	/// enabled one); it follows the active document and its provider's termbases.
	/// </summary>
	internal class TermbaseConnectedCondition : ActiveDocumentCondition
	{
		public TermbaseConnectedCondition(IEditorService editorService) : base(editorService)
		{
			OnActiveDocumentChanged(null, ActiveDocument);
		}

		protected override void OnActiveDocumentChanged(ITranslatableDocument oldActiveDocument, ITranslatableDocument newActiveDocument)
		{
			if (oldActiveDocument?.TermbaseProvider != null)
			{
				oldActiveDocument.TermbaseProvider.TermbasesChanged -= TermbaseProvider_TermbasesChanged;
			}
			if (newActiveDocument?.TermbaseProvider != null)
			{
				newActiveDocument.TermbaseProvider.TermbasesChanged += TermbaseProvider_TermbasesChanged;
			}
		}

		private void TermbaseProvider_TermbasesChanged(object sender, EventArgs e)
		{
			UpdateValue();
		}

		protected override bool GetValue()
		{
			return base.GetValue() && ActiveDocument?.TermbaseProvider?.IsConnected == true;
		}
	}
}
