namespace Garletor.LanguagePlatform.Core.Tokenization
{
	/// <summary>
	/// Where the formats that recognized dates, numbers and measurements are localized to come from: the
	/// application's settings for the language, or the values set by hand in the auto-localization settings.
	/// </summary>
	public enum LocalizationParametersSource
	{
		ApplicationSettings,
		Manual
	}
}
