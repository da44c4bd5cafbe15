namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings
{
	/// <summary>
	/// Chooses between processing only the used variables or all variables.
	/// </summary>
	public enum VariableProcessType
	{
		UsedVariables,
		AllVariables
	}
}
