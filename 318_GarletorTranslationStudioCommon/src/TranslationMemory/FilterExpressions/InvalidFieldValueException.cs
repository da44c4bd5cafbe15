using System;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FilterExpressions
{
	/// <summary>
	/// A field value editor holds a value the field can't take; the message says why, for the user.
	/// </summary>
	public class InvalidFieldValueException : Exception
	{
		public InvalidFieldValueException(string message)
			: base(message)
		{
		}
	}
}
