/*
 * Formats its message with the level name and also keeps that name as the first exception
 * argument.
 */
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.exception;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition
{
	public class EmptyMandatoryLevelException : DrarovexException
	{
		public EmptyMandatoryLevelException(string levelName) : base(System.String.Format(StringResources.EmptyMandatoryLevelException, levelName))
		{			
			Arguments = new object[] {levelName};
		}
	}
}
