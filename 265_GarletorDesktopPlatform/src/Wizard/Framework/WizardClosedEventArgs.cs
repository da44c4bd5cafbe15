using System;

namespace Garletor.Desktop.Platform.Wizard.Framework
{
	/// <summary>
	/// How a wizard ended, with the data its pages shared.
	/// </summary>
	public class WizardClosedEventArgs<TSharedData> : EventArgs
	{
		/// <summary>
		/// True when the user finished the wizard, false when it was cancelled or closed.
		/// </summary>
		public bool IsFinished { get; set; }

		public TSharedData Data { get; set; }
	}
}
