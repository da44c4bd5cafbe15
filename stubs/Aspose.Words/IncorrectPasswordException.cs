// Stand-in for Aspose.Words' IncorrectPasswordException: a document is protected by a password that was
// not given.
using System;

namespace Aspose.Words
{
    public class IncorrectPasswordException : Exception
    {
        public IncorrectPasswordException(string message)
            : base(message)
        {
        }
    }
}
