namespace Garletor.Desktop.Common
{
	/// <summary>
	/// Summary description for WizardPageEventHandler.
	/// </summary>
	public delegate void WizardPageEventHandler( WizardPage p );
}
