/*
 * Fetches a file at a URI the service supplied, under user-level authorization, keeping only its
 * path and query.
 */
using System;

namespace Garletor.LanguagePlatform.BeGlobalCommunity.Api
{
    public class RequestDownloadFile : Request
    {
        private readonly string downloadPath;

        public RequestDownloadFile(Uri downloadUri)
        {
            if (downloadUri == null)
            {
                throw new InvalidOperationException(StringResources.EMSG_NoDownloadPath);
            }
            // Scheme, host and port are dropped: an absolute URI with path /v1/files/7 and query
            // ?x=1 gives /v1/files/7?x=1; a null URI or empty path throws with the same message.
            this.downloadPath = downloadUri.PathAndQuery;
            if (string.IsNullOrEmpty(this.downloadPath))
            {
                throw new InvalidOperationException(StringResources.EMSG_NoDownloadPath);
            }
        }

        public override AuthorizationTypeEnum AuthorizationType
        {
            get { return AuthorizationTypeEnum.UserLevel; }
        }

        public override string GetPath()
        {
            return this.downloadPath;
        }
    }
}
