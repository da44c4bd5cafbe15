/*
 * DrarovexException with the fixed resource message for deleting a mandatory level and no
 * arguments.
 */
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.exception;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition
{
	public class MandatoryLevelDeleteException : DrarovexException
	{
		public MandatoryLevelDeleteException() : base(StringResources.MandatoryLevelDeleteException)
		{			
		}
	}
}
