using System;
using System.Runtime.Serialization;

namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// Thrown when an edit control or document refuses what it was asked to do.
    /// </summary>
    [Serializable]
    public class EditException : Exception
    {
        public EditException()
        {
        }

        public EditException(string message)
            : base(message)
        {
        }

        public EditException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected EditException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
