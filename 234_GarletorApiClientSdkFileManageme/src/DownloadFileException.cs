/*
 * Exception thrown by FileManagementService.DownloadFileAsync when the response is not
 * octet-stream; both constructors pass straight to ApiClientException.
 */
using Garletor.ApiClientSdk.Core.Exceptions;
using System;

namespace Garletor.ApiClientSdk.FileManagement
{
    public class DownloadFileException : ApiClientException
    {
        public DownloadFileException(string message) : base(message)
        {
        }

        public DownloadFileException(string message, Exception ex) : base(message, ex)
        {
        }
    }
}
