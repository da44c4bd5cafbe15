/*
 * Base class for retargetable find-and-replace action handlers, all sharing one find-and-replace
 * dialog held in static fields. Dialog builds that dialog lazily and places it relative to the
 * active studio window. Dispose clears the provider and the shared references.
 */
using Garletor.Desktop.Platform;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.FindAndReplace;
using Garletor.TranslationStudio.Common.RetargetableActions;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Editor.FindAndReplace
{
	public abstract class FindAndReplaceActionHandler : AbstractKeyedRetargetableActionHandler
	{
		private static IFindAndReplaceDialog _dialog;

		public static Form DialogForm { get; private set; }

		protected IFindAndReplaceProvider Provider { get; set; }

		protected FindAndReplaceActionHandler(IFindAndReplaceProvider provider)
		{
			Provider = provider;
		}

		public IFindAndReplaceDialog Dialog
		{
			get
			{
				// A disposed form cannot be shown again, so a disposed dialog is replaced with a
				// fresh one, just as a missing one is.
				if (_dialog == null || ((Form)_dialog).IsDisposed)
				{
					var parent = Control.FromHandle(StudioPlatform.Studio.ActiveWindow.NativeWindow.Handle);
					// The dialog keeps the Provider of whichever handler first builds it. Other
					// handlers reuse that dialog until it is disposed or cleared.
					DialogForm = new FindAndReplaceDialog(false, "FindAndReplaceEditPreferences", null, false, Provider);
					_dialog = (IFindAndReplaceDialog)DialogForm;
					_dialog.SetInitialLocation(parent);
				}

				return _dialog;
			}
		}

		public override void Dispose()
		{
			Provider = null;
			_dialog = null;
			DialogForm = null;
		}
	}
}
