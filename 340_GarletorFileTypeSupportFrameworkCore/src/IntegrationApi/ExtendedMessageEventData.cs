using System;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Data a verifier adds to its messages (e.g. for a plug-in to show them).
    /// </summary>
    [Serializable]
    public class ExtendedMessageEventData
    {
        /// <summary>
        /// The kind of message, for the plug-in that shows it.
        /// </summary>
        public string MessageType { get; set; }
    }
}
