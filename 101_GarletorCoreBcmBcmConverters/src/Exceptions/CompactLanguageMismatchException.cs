/*
 * Exception subtype that only passes its message to the base constructor.
 */
using System;

namespace Garletor.Core.Bcm.BcmConverters.Exceptions;

public class CompactLanguageMismatchException : Exception
{
    public CompactLanguageMismatchException(string message)
        : base(message)
    {
    }
}
