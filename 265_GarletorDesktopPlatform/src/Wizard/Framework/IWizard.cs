using System;

namespace Garletor.Desktop.Platform.Wizard.Framework
{
	/// <summary>
	/// A wizard built by the wizard builder over the data its pages share.
	/// </summary>
	public interface IWizard<TSharedData> where TSharedData : ISharedWizardData
	{
		/// <summary>
		/// Raised once, when the wizard's window has closed.
		/// </summary>
		event EventHandler<WizardClosedEventArgs<TSharedData>> Closed;

		void Show();

		/// <summary>
		/// Shows the wizard and waits until it closes; the window's dialog result.
		/// </summary>
		bool? ShowDialog();
	}
}
