/*
 * Exception type for spell checker failures, with an optional inner exception.
 */
using System;

namespace Garletor.SpellChecking.Api
{
	public class SpellCheckerException : ApplicationException
	{
		public SpellCheckerException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		public SpellCheckerException(string message)
			: base(message)
		{
		}
	}
}
