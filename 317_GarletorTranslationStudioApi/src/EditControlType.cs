namespace Garletor.TranslationStudio.Api
{
	/// <summary>
	/// Identifies which edit control a font size setting applies to.
	/// </summary>
	public enum EditControlType
	{
		StandardSource = 0,
		StandardTarget,
		TMResultsSource,
		TMResultsTarget,
		TMSearchSource,
		TMSearchTarget,
		TMMaintenanceSource,
		TMMaintenanceTarget
	}
}
