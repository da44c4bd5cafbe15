using System;

using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
	/// <summary>
	/// Provides event arguments for document events.
	/// </summary>
	public class DocumentEventArgs : EventArgs
	{
        /// <summary>
        /// Internal so only this assembly creates document events; the document is stored as given,
        /// with no null check.
        /// </summary>
        internal DocumentEventArgs(IStudioDocument document)
		{
			Document = document;
		}

		/// <summary>
		/// Gets the current document.
		/// </summary>
		/// <value>
		/// The current document.
		/// </value>
        public IStudioDocument Document { get; private set; }
	}
}
