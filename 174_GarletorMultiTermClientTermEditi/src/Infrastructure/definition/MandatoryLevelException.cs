/*
 * Thrown by the edit controller's removeLevel when the level has no parent.
 */
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.exception;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition
{
	public class MandatoryLevelException : DrarovexException
	{
		public MandatoryLevelException() : base(StringResources.MandatoryLevelException)
		{
		}
	}
}
