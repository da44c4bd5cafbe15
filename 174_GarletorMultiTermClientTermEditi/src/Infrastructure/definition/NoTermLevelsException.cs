/*
 * DrarovexException that carries a fixed resource message and no arguments.
 */
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.exception;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition
{
	public class NoTermLevelsException : DrarovexException
	{
		public NoTermLevelsException():base(StringResources.NoTermLevelsException)
		{
		}
	}
}
