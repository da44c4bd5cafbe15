namespace Garletor.MultiTerm.Client.UI {
    using System.Windows.Forms;

    /// <summary>
    /// Wraps up an <see cref="HtmlWindowForm"/> and implements <see cref="IHtmlWindow"/>
    /// </summary>
    public class HtmlWindow : IHtmlWindow
    {
        /// <summary>
        /// Created up front so SetTitle and the option properties have a form before anything is
        /// shown. _WindowOpen stays false, so ShowHtml and EnsureWindow use this form.
        /// </summary>
        private HtmlWindowForm _Window = new HtmlWindowForm();
        private bool	_WindowOpen;
        private string	_Title	= "";

        public void SetTitle(string title){
            this._Title = title;
            if ( this._Window != null ) {
                this._Window.SetTitle(title);
            }
        }

        /// <summary>
        /// Reuses an open window. Otherwise it shows the pending form, or a new modeless one, with the
        /// stored title.
        /// </summary>
        public void ShowHtml(string html)
        {
            if ( !IsWindowOpen ) {
                if ( this._Window == null || this._Window.IsDisposed ) {
                    this._Window = new HtmlWindowForm();
                }
                this._Window.SetTitle(this._Title);
                this._Window.Show();
                this._WindowOpen = true;
            }
            this._Window.ShowHtml(html);
        }

        /// <summary>
        /// Any modeless window is closed first. ShowDialog blocks until the user closes the form,
        /// after which the reference is dropped so the next call starts fresh.
        /// </summary>
        public void ShowHtmlModal(string html)
        {
            if (IsWindowOpen) {
                Close();
            }
            _Window = new HtmlWindowForm();
            this._Window.SetTitle(this._Title);
            this._Window.ShowHtml(html);
            _Window.ShowDialog();
            _Window = null;
            _WindowOpen = false;
        }
    
        /// <summary>
        /// Detects a window the user has closed. Redraw sets Visible on a disposed form, which
        /// throws, and the catch resets the state. Reading this property also makes a hidden window
        /// visible.
        /// </summary>
        public bool IsWindowOpen {
            get	{ 
                bool OK	= true;
                if ( this._Window == null || !this._WindowOpen )	{
                    OK = false;
                }	else {
                    // Check to see if the window has been closed!
                    try	{ 
                        this._Window.Redraw(); 
                    } catch	{ 
                        this._WindowOpen = false; 
                        OK = false; 
                        this._Window = null;
                    }
                }
                return OK;
            }
        }

        /// <summary>
        /// These pass-throughs need a form. After Close or ShowHtmlModal, _Window is null and they
        /// throw until EnsureWindow or ShowHtml creates a new one.
        /// </summary>
        public bool	ShowPinOnTop {
            get { return this._Window.ShowPinOnTop; }
            set { this._Window.ShowPinOnTop = value; }
        }
        public bool	PinOnTop {
            get { return this._Window.PinOnTop; }
            set { this._Window.PinOnTop = value; }
        }

        public bool	LiveRefresh {
            get { return this._Window.LiveRefresh; }
            set { this._Window.LiveRefresh = value; }
        }

        public bool ShowLiveRefresh {
            get { return this._Window.ShowLiveRefresh; }
            set { this._Window.ShowLiveRefresh = value; }
        }

        public DialogResult ShowDialog()
        {
            EnsureWindow();
            return this._Window.ShowDialog();
        }

        public void Show()
        {
            EnsureWindow();
            this._Window.Show();
        }

        /// <summary>
        /// Errors from closing an already disposed form are ignored; the state is reset either way.
        /// </summary>
        public void Close()
        {
            if ( this._Window != null ) {
                try { 
                    this._Window.Close(); 
                } catch { 
                }; 
            }
            this._Window = null; 
            this._WindowOpen = false;
        }

        /// <summary>
        /// Marks the pending (or a new) form as open without showing it; Show or ShowDialog does that.
        /// </summary>
        public void EnsureWindow()
        {
            if( IsWindowOpen == false ) {
                if ( this._Window == null || this._Window.IsDisposed ) {
                    this._Window = new HtmlWindowForm(); 
                }
                this._Window.SetTitle(this._Title); 
                this._WindowOpen = true;
            }
        }
    }
}
