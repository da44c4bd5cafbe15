namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition
{
	using StringResources = Garletor.MultiTerm.Client.TermEditing.StringResources;
	using DrarovexException = Garletor.MultiTerm.Client.TermEditing.infrastructure.core.exception.DrarovexException;
	
	/// <summary>
	/// Exception that represents a failure while removing field.
	/// </summary>
	public class RemoveFieldException : DrarovexException
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public RemoveFieldException() : base(StringResources.RemoveFieldException)
		{
		}
	}
}
