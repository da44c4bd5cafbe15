/*
 * Exception derived from EditException that carries the usual constructor set, including the
 * protected serialization constructor used when an instance is deserialized.
 */
using System;
using System.Runtime.Serialization;

public class InvokeRequiredException : Garletor.DesktopEditor.EditorApi.EditException
{
    #region Constructor and destructor

    protected InvokeRequiredException(SerializationInfo info, StreamingContext context)
        :base(info, context)
    {
    }

    public InvokeRequiredException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    public InvokeRequiredException(string message)
        : base(message)
    {
    }

    public InvokeRequiredException()
        :base()
    {
    }

    #endregion
}
