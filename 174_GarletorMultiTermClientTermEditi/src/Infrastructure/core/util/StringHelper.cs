namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.core.util
{
	/// <summary>
	/// Checks on field and tag values.
	/// </summary>
	public class StringHelper
	{
		/// <summary>
		/// True for null and for the empty string.
		/// </summary>
		public static bool isEmpty(string value)
		{
			return string.IsNullOrEmpty(value);
		}
	}
}
