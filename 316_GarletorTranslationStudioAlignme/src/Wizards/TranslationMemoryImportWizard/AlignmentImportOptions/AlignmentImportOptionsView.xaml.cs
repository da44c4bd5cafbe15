using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.AlignmentEditor.Wizards.TranslationMemoryImportWizard.AlignmentImportOptions
{
	/// <summary>
	/// The import options page's view over <see cref="AlignmentImportOptionsViewModel"/>, its data context.
	/// </summary>
	public partial class AlignmentImportOptionsView : IWizardControl
	{
		public AlignmentImportOptionsView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Nothing to release; the wizard host requires the method through IWizardControl.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
