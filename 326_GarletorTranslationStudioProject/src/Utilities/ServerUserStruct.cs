/*
 * Immutable pairing of a server URI and a user name; both are set only through the constructor.
 */
using System;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Utilities
{
    public struct ServerUserStruct
    {
        public ServerUserStruct(Uri serverUri, string userName)
        {
            ServerUri = serverUri;
            UserName = userName;
        }

        public Uri ServerUri { get; }

        public string UserName { get; }
    }
}
