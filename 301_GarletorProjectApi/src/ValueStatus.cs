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
		Complete,
		/// <summary>
		/// Counted with the repetitions across the project's files; 252's statistics mark such counts with "*".
		/// </summary>
		CrossFile,
		Repeated = CrossFile
	}
}
