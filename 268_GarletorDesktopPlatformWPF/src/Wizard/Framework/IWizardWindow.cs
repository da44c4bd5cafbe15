namespace Garletor.Desktop.Platform.WPF.Wizard.Framework
{
	/// <summary>
	/// Generic wizard window
	/// </summary>
	public interface IWizardWindow 
	{
		/// <summary>
		/// Close the window
		/// </summary>
		void Close();
	}
}
