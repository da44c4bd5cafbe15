namespace Garletor.LanguagePlatform.MTConnectors.BeGlobalCommunity.Wizard
{
	/// <summary>
	/// The data a lite wizard's pages share and fill in; the wizard itself reads none of it.
	/// </summary>
	public interface ILiteWizardData
	{
	}
}
