/*
 * Signals that a termbase was used before initialization, keeping the termbase's name for the
 * handler alongside a fixed message.
 */
using System;

namespace Garletor.TranslationStudio.Terminology.ServerTermbase.Exceptions
{
	public class TermbaseNotInitializedException : Exception
	{
		public string TermbaseName { get; protected set; }

		public TermbaseNotInitializedException( string termbase )
			: base( "Termbase not initialized!" )
		{
			TermbaseName = termbase;
		}
	}
}
