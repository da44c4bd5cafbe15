namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.core.exception
{
	/// <summary>
	/// Raised when a text is not a date in the form the termbase stores dates in.
	/// </summary>
	public class InvalidDateException : DrarovexException
	{
		public InvalidDateException(string value)
			: base(string.Format(StringResources.InvalidDateException, value))
		{
		}
	}
}
