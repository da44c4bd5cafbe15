using System;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.Settings;

namespace Garletor.MultiTerm.Desktop.Platform.InternalUI
{
	/// <summary>
	/// Settings dialog. Host is redeclared here with the narrower dialog type.
	/// </summary>
	internal interface ISettingsDialogForm : IAbstractSettingsHostUI, IWinFormsDialog
	{
		event EventHandler ResetToDefaults;
		new ISettingsDialog Host { get; set; }

		bool EnableResetToDefaults { get; set; }
		string Title { get; set; }
		bool EnableFileTypePreview { get; set; }

		ISupportFilePreview FilePreiviewSupport { get; set; }

		event EventHandler BeforePreview;
		/// <summary>
		/// Confirming can cancel closing the dialog with confirmation.
		/// </summary>
		event CancelEventHandler Confirming;
	}
}
