/*
 * Raised by addLevel or insertLevel when the level being attached already has a parent.
 */
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.exception;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition
{
	public class AlreadyAssignedException : DrarovexException
	{
		public AlreadyAssignedException() : base(StringResources.AlreadyAssignedException)
		{			
		}
	}
}
