namespace Garletor.LanguagePlatform.Core.Tokenization
{
	/// <summary>
	/// What goes between a measurement's number and its unit when a recognized measurement is localized.
	/// </summary>
	public enum UnitSeparationMode
	{
		UseDefaultSettings,
		UseNoSeparator,
		UseSpace,
		UseSetSeparator,
		SetSeparatorThenUseSpace
	}
}
