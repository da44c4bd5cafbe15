using System;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.Common.Exceptions
{
    /// <summary>
    /// An exception that is thrown during the execution of a call to the Terminology Web Server
    /// </summary>
    public class TermbaseServerException : TermbaseException
    {
        /// <summary>
        /// The only constructor for this exception
        /// </summary>
        public TermbaseServerException(string termbase, Exception originalException) :
            base(termbase, originalException)
        {
        }
    }
}
