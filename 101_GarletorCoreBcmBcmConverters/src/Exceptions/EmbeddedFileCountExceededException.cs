/*
 * Exception subtype whose single constructor forwards the error message to Exception.
 */
using System;

namespace Garletor.Core.Bcm.BcmConverters.Exceptions;

public class EmbeddedFileCountExceededException : Exception
{
    public EmbeddedFileCountExceededException(string errorMessage)
        : base(errorMessage)
    {
    }
}
