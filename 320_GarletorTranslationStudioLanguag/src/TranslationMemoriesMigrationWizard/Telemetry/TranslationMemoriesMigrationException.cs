/*
 * Exception whose only constructor requires a message and the causing exception, passing both to
 * the base Exception.
 */
using System;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Telemetry
{
	public class TranslationMemoriesMigrationException : Exception
	{
		public TranslationMemoriesMigrationException(string message, Exception innerException): base(message, innerException)
		{
		}
	}
}
