using System;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.Common.Exceptions
{
    /// <summary>
    /// An exception that is thrown during the editing of terms in a read-only termbase
    /// </summary>
    public class LocalTermbaseIsReadOnlyException : TermbaseException
    {
		/// <summary>
		/// The only constructor for this exception
		/// </summary>
        public LocalTermbaseIsReadOnlyException(string termbase, Exception originalException) :
            base(termbase, originalException)
        {

        }
    }


	/// <summary>
	/// Is thrown if the requested file was not found
	/// </summary>
	public class LocalTermbaseNotFoundException : TermbaseException
	{
		/// <summary>
		/// The only constructor for this object
		/// </summary>
		public LocalTermbaseNotFoundException(string termbase, Exception originalException) :
		base(termbase, originalException)
		{
		}
	}
}
