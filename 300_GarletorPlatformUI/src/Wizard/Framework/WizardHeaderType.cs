namespace Garletor.Platform.UI.Wizard.Framework
{
	/// <summary>
	/// Which header the wizard shows above its pages.
	/// </summary>
	public enum WizardHeaderType
	{
		None,
		Progress,
		Details
	}
}
