using System;
using System.Drawing;
using System.Xml.Serialization;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Provides access to an <see cref="IDocument"/> descriptor.
	/// </summary>
	/// <remarks>
	/// MideLix enables customers to implement their own <see cref="IDocument"/>s.
	/// In order to manage the document's lifecycle and display information about it, you need to provide a descriptor for it.
	/// When a customer document has been opened in MideLix, the descriptor can be serialized. If the same instance of MideLix is
	/// opened again, either during the same session or later, the descriptor will be deserialized and the document will be re-opened.
	/// </remarks>
	/// <seealso cref="ITranslatableDocument"/>
	public interface IDocumentDescriptor : IXmlSerializable
	{
		/// <summary>
		/// Occurs when the description changes.
		/// </summary>
		event EventHandler DescriptionChanged;

		/// <summary>
		/// Occurs when the file path changes.
		/// </summary>
		event EventHandler FilePathChanged;

		/// <summary>
		/// Occurs when the text displayed in the Recent Documents list changes.
		/// </summary>
		event EventHandler RecentDocumentsTextChanged;

		/// <summary>
		/// Occurs when the name changes.
		/// </summary>
		event EventHandler NameChanged;

		/// <summary>
		/// Occurs when the icon changes.
		/// </summary>
		event EventHandler IconChanged;

		/// <summary>
		/// Gets the unique descriptor Id.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// Gets the descriptor name.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Gets a description of the document represented by this descriptor.
		/// </summary>
		string Description { get; }

		/// <summary>
		/// Gets an icon.
		/// </summary>
		Icon Icon { get; }

		/// <summary>
		/// Gets or sets the paths of the files on which this <see cref="IDocument"/> is based.
		/// </summary>
		string[] FilePaths { get; set; }

		/// <summary>
		/// Gets a boolean value indicating whether the descriptor is valid. For example, this property can be used to check if
		/// the file on which an <see cref="IDocument"/> is based exists or if the document's workspace is open and available.
		/// If it returns false, the descriptor will not be serialized and therefore, when Studio restarts, the document will not
		/// be opened.
		/// </summary>
		bool IsValid { get; }

		/// <summary>
		/// Gets the tab text that will appear on the document tab.
		/// </summary>
		string DocumentTabText { get; }

		/// <summary>
		/// Gets the text that will be displayed in the Recent Documents list. If this value is <see cref="String.Empty"/>, the
		/// document will not be listed.
		/// </summary>
		string RecentDocumentsText { get; }

		/// <summary>
		/// Determines if the specified file path matches one of this object's file paths and should result in the attempt to activate the
		/// respective document, rather than creating a new one. Instead of comparing the <see cref="IDocument.Title"/>, use this
		/// method to avoid multiple document instances being opened for the same file, e.g. this method allows the identification of
		/// some representation of a file, for example extracted or original, in any language.
		/// </summary>
		bool IsSameDocument(string filePath);

		/// <summary>
		/// Determines if the specified descriptor represents the same document based on the file paths of this descriptor instance and the supplied
        /// descriptor. This is used, for example, in the context of checkout/checkin commands.
		/// </summary>
		/// <remarks>
		/// Two documents represent the same resource if they have matching file paths. A match may mean the files are the same or
		/// correspond in some other way. For example, they may have identical filenames but be located in different directories, they may be
		/// RTF and extracted SDLXLIFF resp.; for Word or PowerPoint - DOC resp. DOCX; etc.
		/// </remarks>
		bool IsSameDocument(IDocumentDescriptor existingDocumentDescriptor);

		/// <summary>
		/// Gets a list of file paths in the supplied descriptor that match the file paths of this instance to
		/// determine whether they represent the same document (resource); see <see cref="IsSameDocument(IDocumentDescriptor)"/>.
		/// </summary>
		string[] GetMatchingFiles(IDocumentDescriptor existingDocumentDescriptor);
	}
}
