/*
 * Declares an exception type that carries no message, inner exception or extra data.
 */
using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Rest
{
	public class RestApiNotSupportedException : Exception
	{
		public RestApiNotSupportedException()
		{
		}
	}
}
