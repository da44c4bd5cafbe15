namespace Garletor.ProjectApi
{
	public enum ValueStatus
	{
		/// <summary>
		/// None is the zero value and therefore the default.
		/// </summary>
		None,
		Partial,
		OutOfDate,
		Complete
	}
}
