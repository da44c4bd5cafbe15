using System;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Represents a file in the Translation Environment.
	/// </summary>
	public interface IDocument
	{
		/// <summary>
		/// Occurs when the document is loaded.
		/// </summary>
		event DocumentEventHandler Loaded;

		/// <summary>
		/// Occurs when a document fails to load.
		/// </summary>
		event DocumentErrorEventHandler LoadFailed;

		/// <summary>
		/// Occurs when loading the document is cancelled.
		/// </summary>
		event DocumentEventHandler LoadCancelled;

		/// <summary>
		/// Occurs when the saving operation starts.
		/// </summary>
		event DocumentCancelEventHandler Saving;

		/// <summary>
		/// Occurs when the document is saved.
		/// </summary>
		event DocumentEventHandler Saved;

		/// <summary>
		/// Occurs when the saving operation fails.
		/// </summary>
		event DocumentErrorEventHandler SaveFailed;

		/// <summary>
		/// Occurs when the document is closing.
		/// </summary>
		event DocumentCancelEventHandler Closing;

		/// <summary>
		/// Occurs when the document closing operation completes.
		/// </summary>
		event DocumentEventHandler Closed;

		/// <summary>
		/// Occurs when the document title changes.
		/// </summary>
		event DocumentEventHandler TitleChanged;

		/// <summary>
		/// Occurs when the document content changes.
		/// </summary>
		event DocumentEventHandler ContentChanged;

		/// <summary>
		/// Gets the descriptor for the current document.
		/// </summary>
		IDocumentDescriptor Descriptor { get; }

		/// <summary>
		/// Gets the name of the document.
		/// </summary>
		string Title { get; }

		/// <summary>
		/// Gets a description of the document.
		/// </summary>
		string Description { get; }

		/// <summary>
		/// Gets a value indicating whether the document contains unsaved changes.
		/// </summary>
		bool IsDirty { get; }

		/// <summary>
		/// Loads the document.
		/// </summary>
		void BeginLoad();

		/// <summary>
		/// Saves the document.
		/// </summary>
		/// <param name="uploadFilesToLanguageCloud">true to upload files to the Language Cloud project; otherwise, false.</param>
		void Save(bool uploadFilesToLanguageCloud = true);

		/// <summary>
		/// Closes the document.
		/// </summary>
		/// <param name="uploadFilesToLanguageCloud">true to upload files to the Language Cloud project; otherwise, false.</param>
		/// <returns>true if the document was closed; otherwise, false.</returns>
		bool Close(bool uploadFilesToLanguageCloud = true);

		/// <summary>
		/// Gets the loading status of the document.
		/// </summary>
		Garletor.Desktop.Platform.Services.JobStatus LoadStatus { get; }

		/// <summary>
		/// Returns whether this document is in a moment of waiting to be closed.
		/// </summary>
		bool IsClosing { get; }

		/// <summary>
		/// Returns whether this document has been closed.
		/// </summary>
		bool IsClosed { get; }

		/// <summary>
		/// Gets or sets a flag that indicates whether the document was closed by the user or by server synchronization.
		/// </summary>
		bool ClosedByUser { get; set; }
	}
}
