namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition
{
	using StringResources = Garletor.MultiTerm.Client.TermEditing.StringResources;
	using DrarovexException = Garletor.MultiTerm.Client.TermEditing.infrastructure.core.exception.DrarovexException;
	
	
	/// <summary>
	/// Exception that represents a read only violation. 
	/// </summary>
	public class ReadOnlyException : DrarovexException
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public ReadOnlyException():base(StringResources.Level_ReadOnlyException)
		{
		}
	}
}
