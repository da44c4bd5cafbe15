/*
 * Wraps a MiniEditorControl, created by one of four constructors, as an IMiniEditor. Properties
 * and operations are forwarded to that control, and its events are raised again to this class's
 * subscribers. The same control can be placed in a top-level Form: Show and ShowDialog create or
 * reuse the form, dock the control in it and restore the saved placement. The form's Closing event
 * saves the placement, detaches the control and then passes Closing on. SetItems and JumpToTerm
 * call Refresh afterwards so both form and control repaint.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.MultiTerm.Client.MiniEditor.Interfaces;
using Garletor.MultiTerm.TMO.Interop;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Client.UI.Interfaces;
using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Core.Settings;
using System.ComponentModel;
using Garletor.MultiTerm.Core.Common.DataContainers;

namespace Garletor.MultiTerm.Client.MiniEditor
{
    public class MiniEditor : IMiniEditor
    {
        /// <summary>
        /// Created once per instance and shared by every member; the same instance is moved into
        /// the form on each show and out again on close.
        /// </summary>
        private readonly MiniEditorControl _control;
		/// <summary>
		/// Stays null until the first Show or ShowDialog; once a closed form is disposed,
		/// InitializeForm replaces it with a new one.
		/// </summary>
		private Form _miniEditorForm;

		private static log4net.ILog _log = log4net.LogManager.GetLogger(typeof(MiniEditor).FullName);

        /// <summary>
        /// Private and never assigned in this class, so AddTerm always passes true to the control.
        /// </summary>
        private static bool UseInputModelInDefaultLayout = true;

        #region Construction

        public MiniEditor(ITermbaseInfo activeTermbase, string source, string target)
        {
            _control = new MiniEditorControl(activeTermbase, source, target);
            InitializeControl();
        }

        public MiniEditor(ITermbaseInfo activeTermbase, ITermHit activeTerm)
        {
            _control = new MiniEditorControl(activeTermbase, activeTerm);
            InitializeControl();
        }
		
		public MiniEditor(TermbaseStatus status, string source, string target)
		{
			_control = new MiniEditorControl(status, source, target);
			InitializeControl();
		}

		public MiniEditor(TermbaseStatus status, ITermHit activeTerm)
		{
			_control = new MiniEditorControl(status, activeTerm);
			InitializeControl();
		}
		
		/// <summary>
		/// Each constructor calls this after building the control, so every instance passes on all
		/// five control events through the handlers below.
		/// </summary>
		private void InitializeControl()
		{
			_control.TitleChanged += TermViewer_OnTitleChanged;
			_control.TermSaved += TermViewer_TermSaved;
			_control.EditorActivated += control_EditorActivated;
			_control.TermSelected += control_TermSelected;
            _control.PreviewKey += _control_PreviewKey;
		}

        /// <summary>
        /// With no PreviewKey subscriber the key is allowed by returning true; otherwise the
        /// subscriber's answer is returned, and with several subscribers the multicast call yields
        /// only the last one's result.
        /// </summary>
        bool _control_PreviewKey(Keys keys)
        {
            if (PreviewKey != null)
                return PreviewKey(keys);

            return true;
        }
		#endregion

		#region Events

        public event System.ComponentModel.CancelEventHandler Closing;

        void control_TermSelected(ITermHit term)
		{
			if (TermSelected != null)
			{
				TermSelected(term);
			}
		}

		void control_EditorActivated(bool active)
		{
			if (EditorActivated != null)
			{
				EditorActivated(active);
			}
		}

		void TermViewer_TermSaved(ITermHit term)
		{
			if (TermSaved != null)
			{
				TermSaved(term);
			}
		}

		/// <summary>
		/// The title is passed to subscribers first and then copied to the form caption; SetText
		/// ignores it while no form has been shown.
		/// </summary>
		void TermViewer_OnTitleChanged(string newTitle)
		{
			if (TitleChanged != null)
			{
				TitleChanged(newTitle);
			}

			SetText(newTitle);
		}

        public event TermSavedHandler TermSaved;

        public event TitleChangedHandler TitleChanged;

        public event EditorActivatedHandler EditorActivated;

        public event TermSelectedHandler TermSelected;

        public event PreviewKeyHandler PreviewKey;

		#endregion

		public MiniEditorControl Control
		{
			get { return _control; }
		}

		#region IMiniEditor Members

		public void Activate()
		{
			_control.Activate();
		}

		public bool Deactivate()
		{
			return _control.Deactivate();
		}

		public bool ShowToolbar
		{
			get
			{
				return _control.ShowToolbar;
			}
			set
			{
				_control.ShowToolbar = value;
			}
		}

		public bool ShowBrowser
		{
			get
			{
				return _control.ShowBrowser;
			}
			set
			{
				_control.ShowBrowser = value;
			}
		}

		public bool ShowViewer
		{
			get
			{
				return _control.ShowViewer;
			}
			set
			{
				_control.ShowViewer = value;
			}
		}

		public bool IsEditable
		{
			get
			{
				return _control.IsEditable;
			}
			set
			{
				_control.IsEditable = value;
			}
		}

		public TermbaseStatus ActiveTermbase
		{
			get
			{
				return _control.ActiveTermbase;
			}
		}

		public ILayoutDefinition Layout
		{
			get
			{
				return _control.Layout;
			}
			set
			{
			    _control.Layout = value;
			}
		}

        public IInputModelDefinition InputModel
        {
            get
            {
                return _control.InputModel;
            }
            set
            {
                _control.InputModel = value;
            }
        }

	    public bool ShowInputModel
	    {
            get
            {
                return _control.ShowInputModel;
            }
            set
            {
                _control.ShowInputModel = value;
            }
	    }

	    /// <summary>
	    /// The form is repainted only if one has been created; the control is repainted in every
	    /// case.
	    /// </summary>
	    public void Refresh()
		{
			if(_miniEditorForm != null)
				_miniEditorForm.Refresh();

			_control.Refresh();
		}

		public void SetItems(ITermbaseInfo activeTermbase, ITermHit activeTerm)
		{
			_control.SetItems(activeTermbase, activeTerm);
			Refresh();
		}

		public void SetItems(TermbaseStatus activeTermbase, ITermHit activeTerm)
		{
			_control.SetItems(activeTermbase, activeTerm);
			Refresh();
		}

        public void JumpToTerm(ITermHit activeTerm)
        {
            _control.JumpToTerm(activeTerm);
            Refresh();
        }

	    /// <summary>
	    /// Default border for both the modeless and modal variants is a sizable tool window.
	    /// </summary>
	    public void Show()
	    {
	        Show(FormBorderStyle.SizableToolWindow);
	    }

	    public void Show(FormBorderStyle borderStyle)
	    {
	        InitializeForm(borderStyle);
	        _miniEditorForm.Show();
	    }

	    /// <summary>
	    /// Blocks until the form closes; the Closing handler has already detached the control by
	    /// the time this returns.
	    /// </summary>
	    public void ShowDialog()
	    {
	        ShowDialog(FormBorderStyle.SizableToolWindow);
	    }

	    public void ShowDialog(FormBorderStyle borderStyle)
	    {
	        InitializeForm(borderStyle);
	        _miniEditorForm.ShowDialog();
	    }

	    /// <summary>
	    /// Creates the form when none is usable and reuses it, but the handler, control and saved placement
	    /// are attached again on every Show or ShowDialog. UninitializeForm undoes the handler and
	    /// the control on close, so each show must be paired with a close.
	    /// </summary>
	    private void InitializeForm(FormBorderStyle borderStyle)
	    {
			if(_miniEditorForm == null || _miniEditorForm.IsDisposed)
				_miniEditorForm = new Form();

			_miniEditorForm.Closing += _miniEditorForm_Closing;
			_miniEditorForm.Name = "MultiTermMiniEditor";
			_miniEditorForm.FormBorderStyle = borderStyle;
			_miniEditorForm.ShowInTaskbar = false;
			// Adding the control makes the form its parent, and fill docking keeps it sized to the
			// form's client area.
			_miniEditorForm.Controls.Add(_control);
			_control.Dock = DockStyle.Fill;

			// Uses the same key that UninitializeForm saves under, so the placement from the last
			// close is restored here.
			GuiSettings.LoadForm(_miniEditorForm, "MultiTermMiniEditor");
		}

		/// <summary>
		/// Tear-down runs before Closing is passed on, so subscribers see the placement saved and
		/// the control already removed from the form.
		/// </summary>
		void _miniEditorForm_Closing(object sender, CancelEventArgs e)
		{
			this.UninitializeForm();
			
			if(this.Closing != null)
			{
				this.Closing(sender, e);
			}
		}

		private void UninitializeForm()
		{
			// Placement is saved while the form still holds its current size and position, before
			// the control is taken out.
			GuiSettings.SaveForm(_miniEditorForm, "MultiTermMiniEditor");
			_miniEditorForm.Controls.Remove(_control);
			// Unhooking here balances the subscription made in InitializeForm, so a reused form
			// gets exactly one handler on its next show.
			_miniEditorForm.Closing -= _miniEditorForm_Closing;
		}

		public void SetText(string text)
		{
			if (_miniEditorForm != null)
			{
				_miniEditorForm.Text = text;
			}
		}

		public void AddTerm(TermbaseStatus activeTermbase, string source, string target)
		{
			// Checking the level first avoids building the formatted message when debug logging is
			// off.
			if (_log.IsDebugEnabled)
			{
				_log.DebugFormat("AddTerm called with source term=[{0}] and target term =[{1}]", source, target);
			}
            // The flag is set on the control right before each add so that this add reads the
            // current value.
            _control.UseInputModelInDefaultLayout = UseInputModelInDefaultLayout;
			_control.AddTerm(activeTermbase, source, target);
		}

		public void SaveTerm()
		{
			if (_log.IsDebugEnabled)
			{
				_log.Debug("SaveTerm called.");
			}
			_control.SaveTerm();
		}

		public void CancelTerm()
		{
			_control.CancelTerm();
		}

		public bool IsEditing()
		{
			return _control.IsEditing();
		}

		public void EditTerm(TermbaseStatus activeTermbase, ITermHit term)
		{
			_control.EditTerm(activeTermbase, term);
		}

		/// <summary>
		/// Passes both the existing hit and the new source and target texts to the control in one
		/// call.
		/// </summary>
		public void AddAndEditTerm(TermbaseStatus activeTermbase, ITermHit term, string newSource, string newTarget)
		{
			if (_log.IsDebugEnabled)
			{
				_log.DebugFormat("AddAndEditTerm called with source term=[{0}] and target term =[{1}]", newSource, newTarget);
			}
			_control.AddAndEditTerm(activeTermbase, term, newSource, newTarget);
		}

		#endregion
	}
}
