/*
 * Holds a session id and session key, and disposing it clears both properties to null.
 */
using System;

namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    public class EncryptionContext : IDisposable
    {
        public string SessionId { get; set; }
        public string SessionKey { get; set; }

        public void Dispose()
        {
            SessionId = null;
            SessionKey = null;
        }
    }
}
