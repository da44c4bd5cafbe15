using System;
using System.Collections.Generic;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Previews
{
	/// <summary>
	/// Previews of the active document: the preview sets its file type offers, the one selected, and the previews
	/// generated from the document's content.
	/// </summary>
	public interface IPreviewManager
	{
		/// <summary>
		/// The document changed, and with it the preview sets offered.
		/// </summary>
		event EventHandler PreviewSetsChanged;

		event EventHandler SelectedPreviewSetChanged;

		/// <summary>
		/// A preview was generated and shown.
		/// </summary>
		event EventHandler PreviewGenerated;

		ITranslatableDocument Document { get; }

		IList<ManagedPreviewSet> PreviewSets { get; }

		/// <summary>
		/// The preview set the previews are made of; null while the document offers none.
		/// </summary>
		ManagedPreviewSet SelectedPreviewSet { get; set; }

		/// <summary>
		/// The kind of preview last asked of the selected set.
		/// </summary>
		GenerateType SelectedGenerateType { get; }

		/// <summary>
		/// True when the selected set of the document offers that kind of preview.
		/// </summary>
		bool IsGenerateTypeEnabled(GenerateType generateType);

		/// <summary>
		/// Generates that kind of preview from the document's content (as a job) and shows it.
		/// </summary>
		void RegeneratePreview(GenerateType generateType);

		void SetDocumentContext(ITranslatableDocument document);

		void RemoveDocumentContext(ITranslatableDocument document);
	}
}
