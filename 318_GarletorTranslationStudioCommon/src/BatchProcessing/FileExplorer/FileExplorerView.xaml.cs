/*
 * Code-behind for the file explorer wizard page; Dispose only suppresses finalization.
 */
using System;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.Common.BatchProcessing.FileExplorer
{
	public partial class FileExplorerView : IWizardControl
	{
		public FileExplorerView()
		{
			InitializeComponent();
		}

		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
	}
}
