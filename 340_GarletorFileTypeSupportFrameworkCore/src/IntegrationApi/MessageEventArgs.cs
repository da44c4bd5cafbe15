using System;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// A message reported while a file is converted, checked or written.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        public MessageEventArgs(string filePath, string origin, ErrorLevel level, string message, IMessageLocation fromLocation, IMessageLocation uptoLocation, ExtendedMessageEventData extendedData = null)
        {
            FilePath = filePath;
            Origin = origin;
            Level = level;
            Message = message;
            FromLocation = fromLocation;
            UptoLocation = uptoLocation;
            ExtendedData = extendedData;
        }

        /// <summary>
        /// The file the message is about.
        /// </summary>
        public string FilePath { get; }

        /// <summary>
        /// Who reported the message (e.g. the name of a verifier).
        /// </summary>
        public string Origin { get; }

        public ErrorLevel Level { get; }

        public string Message { get; }

        public IMessageLocation FromLocation { get; }

        public IMessageLocation UptoLocation { get; }

        public ExtendedMessageEventData ExtendedData { get; }
    }
}
