using System;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
	/// <summary>
	/// Represents event arguments for document errors.
	/// </summary>
	public class DocumentErrorEventArgs : DocumentEventArgs
	{
		/// <summary>
		/// Intializes a new instance of the <see cref="DocumentErrorEventArgs"/> class for the specified document and exception.
		/// </summary>
		/// <param name="document">The current document.</param>
		/// <param name="exception">The exception which caused the error.</param>
		public DocumentErrorEventArgs(IStudioDocument document, Exception exception)
            : base(document)
		{
			// The exception is stored as given; null is not rejected.
			Exception = exception;
			// Starts unhandled; a subscriber sets this to true to claim the error.
			Handled = false;
		}

		/// <summary>
		/// Gets the underlying exception that caused the error.
		/// </summary>
		/// <value>
		/// The underlying exception that caused the error.
		/// </value>
		public Exception Exception { get; private set; }

		/// <summary>
		/// Gets or sets a value indicating whether the error Handled parameter is true or false.
		/// </summary>
		/// <value>
		///   <c>true</c> if the model errors were handled; otherwise, <c>false</c>.
		/// </value>
		public bool Handled { get; set; }
	}
}
