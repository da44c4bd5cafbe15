/*
 * Serializable event data carrying a PublicationStatus that the constructor sets and that stays
 * read-only afterwards.
 */
using System;

namespace Garletor.ProjectApi.Server
{
    [Serializable]
    public class PublicationStatusEventArgs : EventArgs
    {
        public PublicationStatusEventArgs(PublicationStatus status)
        {
            Status = status;
        }

        public PublicationStatus Status { get; private set; }
    }
}
