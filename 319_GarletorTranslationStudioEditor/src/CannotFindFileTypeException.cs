/*
 * Exception type that only passes its message on to the base Exception.
 */
using System;

namespace Garletor.TranslationStudio.Editor
{
	internal class CannotFindFileTypeException : Exception
    {
        public CannotFindFileTypeException(string message) : base(message)
        {
        }
    }
}
