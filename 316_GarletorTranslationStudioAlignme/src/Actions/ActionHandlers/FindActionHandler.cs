/*
 * Shows a find-and-replace dialog for the alignment editor. The dialog sits in static fields, so
 * every FindActionHandler shares one form. The Dialog getter creates the form on first use, and
 * again after the previous one is disposed, positioning it against the studio's main window.
 * Execute resets the provider, shows the form and switches it to its find control.
 */
using System.Windows.Forms;

using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common.FindAndReplace;
using Garletor.TranslationStudio.Common.RetargetableActions;

namespace Garletor.TranslationStudio.AlignmentEditor.Actions.ActionHandlers
{
	class FindActionHandler: AbstractKeyedRetargetableActionHandler
	{
		private readonly IStudioWindow _studioWindow;
		/// <summary>
		/// Static, so the dialog keeps the provider of whichever handler instance created it.
		/// </summary>
		private static IFindAndReplaceDialog _dialog;

		protected static Form DialogForm { get; private set; }
		protected IFindAndReplaceProvider Provider { get; set; }
		protected IAlignmentEditorService Service { get; set; }

		public IFindAndReplaceDialog Dialog
		{
			get
			{
				if(_dialog == null || ((Form)_dialog).IsDisposed)
				{
					var windowsHandle = Control.FromHandle(_studioWindow.NativeWindow.Handle);
					DialogForm = new FindAndReplaceDialog(false, "FindAndReplaceAlignmentPreferences", null, true, Provider);
					_dialog = DialogForm as IFindAndReplaceDialog;
					_dialog.SetInitialLocation(windowsHandle);
				}

				return _dialog;
			}
		}

		public override string Key => "Find";

		public FindActionHandler(IFindAndReplaceProvider provider, IAlignmentEditorService service, IStudioWindow studioWindow)
		{
			Provider = provider;
			Service = service;
			_studioWindow = studioWindow;
		}

		public override void Execute()
		{
			Provider?.Reset();
			((Form)Dialog).Show();
			Dialog.ShowFindControl();
		}

		public void CloseDialog()
		{
			if(DialogForm != null && !DialogForm.IsDisposed && DialogForm.Visible)
			{
				DialogForm.Close();
			}
		}

		public override void Dispose()
		{
			Provider = null;
			Service = null;
			// These static fields are cleared for every instance at once, so the next Dialog
			// access builds a fresh form.
			_dialog = null;
			DialogForm = null;
		}
	}
}
