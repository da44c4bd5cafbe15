/*
 * Exception that carries only a message, passed to the base Exception.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Exceptions
{
	public class XliffException : Exception
	{
		public XliffException(string message) : base(message)
		{
		}
	}
}
