namespace Garletor.Desktop.Platform.Wizard.Framework
{
	/// <summary>
	/// The data that the pages of a wizard share: the wizard builder hands the same object to every
	/// page and to the wizard's backend service.
	/// </summary>
	public interface ISharedWizardData
	{
	}
}
