/*
 * Exception for refused file access. The constructor taking a translatable file and an
 * ApiClientException builds its message from the file's Guid and keeps the file in File; the other
 * constructors leave File null.
 */
using Garletor.ApiClientSdk.Core.Exceptions;
using Garletor.ProjectApi;
using System;

namespace Garletor.TranslationStudio.Common.Files
{
	public class UnauthorizedFileAccessException : Exception
	{
		public UnauthorizedFileAccessException() : base()
		{ }

		public UnauthorizedFileAccessException(string message) : base(message)
		{ }

		public UnauthorizedFileAccessException(ITranslatableFile file, ApiClientException innerException) : base($"Access to {file.Guid} is forbidden", innerException)
		{
			File = file;
		}

		public UnauthorizedFileAccessException(string message, Exception innerException) : base(message, innerException)
		{ }

		public ITranslatableFile File { get; }
	}
}
