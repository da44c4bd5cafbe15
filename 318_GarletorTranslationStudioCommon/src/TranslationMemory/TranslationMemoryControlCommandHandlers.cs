/*
 * Command handlers that bind copy, cut and paste commands to a translation memory control: Execute
 * forwards to the control, and Enabled tracks the control's CanCopy, CanCut or CanPaste. The copy
 * and cut handlers set Enabled once at construction and again whenever the control raises its
 * current-unit, current-component or selection-changed events. The paste handler subscribes to no
 * control events. It re-reads CanPaste on every Application.Idle instead, so it must be disposed
 * to detach from that static event.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	#region CopyActionHandler
	/// <summary>
	/// Accepts any translation memory control, while the cut and paste handlers need the
	/// grid-editable variant that exposes Cut and Paste.
	/// </summary>
	internal class TranslationMemoryControlCopyActionHandler<T> : AbstractRetargetableActionHandler where T : class, ITranslationUnitItem
	{
		private readonly ITranslationMemoryControl<T> _control;

		public TranslationMemoryControlCopyActionHandler(ITranslationMemoryControl<T> tmControl)
		{
			_control = tmControl;
			_control.CurrentTranslationUnitChanged += _control_CurrentTranslationUnitChanged;
			_control.CurrentTranslationUnitComponentChanged += _control_CurrentTranslationUnitComponentChanged;
			_control.SelectionChanged += _control_SelectionChanged;
			// Initial sync, so the command state is correct before any control event fires.
			UpdateEnabled();
		}

		public override void Execute()
		{
			_control.Copy();
		}

		private void UpdateEnabled()
		{
			Enabled = _control.CanCopy;
		}

		private void _control_CurrentTranslationUnitChanged(object sender, EventArgs e)
		{
			UpdateEnabled();
		}

		private void _control_CurrentTranslationUnitComponentChanged(object sender, EventArgs e)
		{
			UpdateEnabled();
		}

		private void _control_SelectionChanged(object sender, EventArgs e)
		{
			UpdateEnabled();
		}
	}
	#endregion

	#region CutActionHandler
	internal class TranslationMemoryControlCutActionHandler<T> : AbstractRetargetableActionHandler where T : class, ITranslationUnitItem
	{
		private readonly IGridEditableTranslationMemoryControl<T> _control;

		public TranslationMemoryControlCutActionHandler(IGridEditableTranslationMemoryControl<T> tmControl)
		{
			_control = tmControl;
			_control.CurrentTranslationUnitChanged += _control_CurrentTranslationUnitChanged;
			_control.CurrentTranslationUnitComponentChanged += _control_CurrentTranslationUnitComponentChanged;
			_control.SelectionChanged += _control_SelectionChanged;
			// Same pattern as the copy handler, with each of the three control events funnelling
			// into one CanCut check.
			UpdateEnabled();
		}

		public override void Execute()
		{
			_control.Cut();
		}

		private void UpdateEnabled()
		{
			Enabled = _control.CanCut;
		}

		private void _control_CurrentTranslationUnitChanged(object sender, EventArgs e)
		{
			UpdateEnabled();
		}

		private void _control_CurrentTranslationUnitComponentChanged(object sender, EventArgs e)
		{
			UpdateEnabled();
		}

		private void _control_SelectionChanged(object sender, EventArgs e)
		{
			UpdateEnabled();
		}
	}
	#endregion

	#region PasteActionHandler
	internal class TranslationMemoryControlPasteActionHandler<T> : AbstractRetargetableActionHandler, IDisposable where T : class, ITranslationUnitItem
	{
		private readonly IGridEditableTranslationMemoryControl<T> _control;

		public TranslationMemoryControlPasteActionHandler(IGridEditableTranslationMemoryControl<T> tmControl)
		{
			_control = tmControl;
			// Application.Idle is static, so this subscription keeps the handler reachable until
			// Dispose removes it.
			Application.Idle += Application_Idle;
		}

		public void Dispose()
		{
			Application.Idle -= Application_Idle;
		}

		private void Application_Idle(object sender, EventArgs e)
		{
			UpdateEnabled();
		}

		public override void Execute()
		{
			_control.Paste();
		}

		private void UpdateEnabled()
		{
			// Runs only when the application goes idle, so Enabled reflects CanPaste as of the
			// last idle pass and does not change the moment the clipboard does.
			Enabled = _control.CanPaste;
		}
	}
	#endregion
}
