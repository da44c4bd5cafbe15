/*
 * A modal wizard dialog that hosts a sequence of WizardPage controls in one panel and shows one at
 * a time. ShowWizard moves to the first enabled page and then opens the form modally. Next and
 * Back first ask the current page (OnNext/OnBack) and then step to the next enabled page in that
 * direction. Each step rewrites the caption and shows or hides the description and picture panels
 * from the page's Style flags. Pages drive the buttons through ShowButtons and EnableButtons,
 * which match buttons by flag value. A close other than OK asks the page's OnCancel and, if it
 * agrees, calls Rollback. Call Init before ShowWizard: until then the index field is 0, so the
 * first forward step would start at page 1.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Garletor.MultiTerm.Client.HtmlHelpAccess;
using Garletor.MultiTerm.Convert.Utility;

namespace Garletor.MultiTerm.Convert.Wizard
{
	/// <summary>
	/// Summary description for WizardController.
	/// </summary>
	public class WizardController : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components;

		private WizardPageCollection pages;
		/// <summary>
		/// Maps the decimal string of each WizardButtons flag value to its button, for example "1"
		/// to Next and "16" to Help. InitButtons fills it.
		/// </summary>
		private WizardButtonCollection buttons;
		private WizardPage currentPage;
		/// <summary>
		/// Index of currentPage within pages. Init sets it to -1, meaning no page yet. GetNextPage
		/// moves it, including past disabled pages it skips.
		/// </summary>
		private int currentPageIndex;

		private System.Windows.Forms.Panel buttonPanel;
		private System.Windows.Forms.GroupBox splitterDown;
		private System.Windows.Forms.Button finishButton;
		private System.Windows.Forms.Button backButton;
		private System.Windows.Forms.Button helpButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button nextButton;
		private System.Windows.Forms.Panel bigPicturePanel;
		private System.Windows.Forms.Panel descriptionPanel;
		private System.Windows.Forms.GroupBox splitterUp;
		private System.Windows.Forms.Panel pagePanel;
		private System.Windows.Forms.Label descriptionLabel;
		private String title;
		private System.Windows.Forms.PictureBox bigPictureHolder;
		private Bitmap logoImage;
        /// <summary>
        /// Set by ShowNextPage or ShowPreviousPage before the page changes, so a page's OnShow can
        /// read the direction through Backwards.
        /// </summary>
        private bool _Backwards;

		/// <summary>
		/// Unicode entry point of the HTML Help control. Help in this class is displayed through
		/// _HtmlHelp.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("hhctrl.ocx", EntryPoint="HtmlHelpW", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
		protected static extern int HtmlHelp(int caller, string file, uint command, uint data);
        /// <summary>
        /// Stopped and set to null in FormClosed.
        /// </summary>
        private WebHelpAccess _HtmlHelp = new WebHelpAccess();

		/// <summary>
		/// InitButtons must run after InitializeComponent, because it stores the button instances
		/// that InitializeComponent creates. Registering the form for localization likewise needs
		/// its controls to exist.
		/// </summary>
		public WizardController()
		{
			Localization.InitLocalization("Garletor.MultiTerm.Convert.Wizard.Resource.Strings");

			pages = new WizardPageCollection();
			buttons = new WizardButtonCollection();

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			Localization.AddLocalizableForm(this);

			InitButtons();
			logoImage = null;
		}

		/// <summary>
		/// With the index at -1, the first ShowNextPage tries index 0 first.
		/// </summary>
		public virtual void Init()
		{
			currentPageIndex = -1;
		}

		/// <summary>
		/// Shows the first enabled page before the modal loop starts. If no page is enabled,
		/// GetNextPage returns null and the dialog opens with no page. Returns OK from Finish,
		/// Cancel from Cancel or Escape.
		/// </summary>
		public virtual DialogResult ShowWizard()
		{
            ShowNextPage();

			return this.ShowDialog();
		}

		/// <summary>
		/// Runs from the Closing handler once a non-OK close has been confirmed by the page's
		/// OnCancel. The base version does nothing.
		/// </summary>
		public virtual void Rollback()
		{
		}


        /// <summary>
        /// Each key is parsed back to its flag value and ANDed with the mask. For example,
        /// AllWithNext is 27 (1|2|8|16): it matches Next, Back, Cancel and Help but not Finish (4).
        /// </summary>
        public void ShowButtons(WizardButtons buttons, Boolean show)
        {
            System.Collections.IEnumerator buttonsKeys = this.buttons.Keys.GetEnumerator();
            while (buttonsKeys.MoveNext())
            {
                if ((Int32.Parse((String)buttonsKeys.Current) & (Int32)buttons) != 0)
                {
                    Button button = this.buttons[(String)buttonsKeys.Current];
                    this.SetShow(button, show);
                }
            }
        }


        /// <summary>
        /// Uses the same key-to-flag matching as ShowButtons, but sets Enabled through SetState.
        /// </summary>
        public void EnableButtons(WizardButtons buttons, Boolean enable)
        {
            System.Collections.IEnumerator buttonsKeys = this.buttons.Keys.GetEnumerator();
            while (buttonsKeys.MoveNext())
            {
                if ((Int32.Parse((String)buttonsKeys.Current) & (Int32)buttons) != 0)
                {
                    Button button = this.buttons[(String)buttonsKeys.Current];
                    this.SetState(button, enable);
                }
            }
        }


        public WizardPage CurrentPage
        {
            get { return currentPage; }
        }


        public WizardPageCollection Pages
        {
            get { return pages; }
        }


        public String Title
        {
            get { return title; }
            set { title = value; }
        }

        public Color DescriptionBackColor
        {
            get { return descriptionPanel.BackColor; }
            set { descriptionPanel.BackColor = value; }
        }


        public Color DescriptionForeColor
        {
            get { return descriptionLabel.ForeColor; }
            set { descriptionLabel.ForeColor = value; }
        }


        public Font DescriptionFont
        {
            get { return descriptionLabel.Font; }
            set { descriptionLabel.Font = value; }
        }

        /// <remarks>Backwards mode is entered when the user is going backwards in the wizard (ie back to the beginning).</remarks>
        public Boolean Backwards
        {
            get { return _Backwards; }
        }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Each page goes through InitPage and is appended in enumeration order.
		/// </summary>
		protected void AddPages( WizardPageCollection pages )
		{
			foreach( WizardPage page in pages )
			{
                AddPage(page);
			}
		}


        /// <summary>
        /// InitPage runs first, so the page already has its controller and sits hidden in pagePanel
        /// when it joins the collection.
        /// </summary>
        protected void AddPage(WizardPage page)
        {
            this.InitPage(page);
            pages.Add(page);
        }


        protected void InsertPages(WizardPageCollection pages, WizardPage beforePage)
        {
            foreach (WizardPage page in pages)
            {
                this.InsertPage(page, beforePage);
            }
        }


        /// <summary>
        /// The position is found by beforePage.Key, which is the page control's Name.
        /// </summary>
        protected void InsertPage(WizardPage page, WizardPage beforePage)
        {
            InitPage(page);
            pages.Insert(page, beforePage.Key);
        }


        protected void RemovePages(WizardPageCollection pages)
        {
            foreach (WizardPage page in pages)
            {
                this.RemovePage(page);
            }
        }


        /// <summary>
        /// Only the collection entry is removed, by Key. The control added to pagePanel by InitPage
        /// stays there.
        /// </summary>
        protected void RemovePage(WizardPage page)
        {
            pages.Remove(page.Key);
        }


        /// <summary>
        /// The controller is assigned before page.Init, so an Init override can already use
        /// WizardController. The page stays hidden until ShowPage picks it, and Dock Fill makes it
        /// follow pagePanel's size.
        /// </summary>
        protected virtual void InitPage(WizardPage page)
        {
            page.WizardController = this;
            page.Init();

            page.Location = new Point(0, 0);
            page.Size = pagePanel.Size;
            pagePanel.Controls.Add(page);
            page.Visible = false;
            page.Dock = DockStyle.Fill;
        }

        protected Bitmap LogoImage
        {
            get {  return logoImage; }
            set { logoImage = value; }
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.finishButton = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            this.helpButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.splitterDown = new System.Windows.Forms.GroupBox();
            this.bigPicturePanel = new System.Windows.Forms.Panel();
            this.bigPictureHolder = new System.Windows.Forms.PictureBox();
            this.descriptionPanel = new System.Windows.Forms.Panel();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.splitterUp = new System.Windows.Forms.GroupBox();
            this.pagePanel = new System.Windows.Forms.Panel();
            this.buttonPanel.SuspendLayout();
            this.bigPicturePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bigPictureHolder)).BeginInit();
            this.descriptionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.finishButton);
            this.buttonPanel.Controls.Add(this.backButton);
            this.buttonPanel.Controls.Add(this.helpButton);
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Controls.Add(this.nextButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point(0, 357);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(617, 46);
            this.buttonPanel.TabIndex = 8;
            // 
            // finishButton
            // 
            this.finishButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.finishButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.finishButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.finishButton.Location = new System.Drawing.Point(364, 12);
            this.finishButton.Name = "finishButton";
            this.finishButton.Size = new System.Drawing.Size(75, 23);
            this.finishButton.TabIndex = 12;
            this.finishButton.Text = "&Finish";
            this.finishButton.Click += new System.EventHandler(this.finishButton_Click);
            // 
            // backButton
            // 
            this.backButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.backButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.backButton.Location = new System.Drawing.Point(282, 12);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(75, 23);
            this.backButton.TabIndex = 11;
            this.backButton.Text = "< &Back";
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // helpButton
            // 
            this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.helpButton.Location = new System.Drawing.Point(528, 12);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(75, 23);
            this.helpButton.TabIndex = 10;
            this.helpButton.Text = "Help";
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cancelButton.Location = new System.Drawing.Point(446, 12);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // nextButton
            // 
            this.nextButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nextButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.nextButton.Location = new System.Drawing.Point(364, 12);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(75, 23);
            this.nextButton.TabIndex = 8;
            this.nextButton.Text = "&Next >";
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // splitterDown
            // 
            this.splitterDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.splitterDown.Location = new System.Drawing.Point(0, 347);
            this.splitterDown.Name = "splitterDown";
            this.splitterDown.Size = new System.Drawing.Size(617, 10);
            this.splitterDown.TabIndex = 9;
            this.splitterDown.TabStop = false;
            // 
            // bigPicturePanel
            // 
            this.bigPicturePanel.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.bigPicturePanel.Controls.Add(this.bigPictureHolder);
            this.bigPicturePanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.bigPicturePanel.Location = new System.Drawing.Point(0, 0);
            this.bigPicturePanel.Name = "bigPicturePanel";
            this.bigPicturePanel.Padding = new System.Windows.Forms.Padding(3);
            this.bigPicturePanel.Size = new System.Drawing.Size(158, 347);
            this.bigPicturePanel.TabIndex = 10;
            // 
            // bigPictureHolder
            // 
            this.bigPictureHolder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.bigPictureHolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bigPictureHolder.Location = new System.Drawing.Point(3, 3);
            this.bigPictureHolder.Name = "bigPictureHolder";
            this.bigPictureHolder.Size = new System.Drawing.Size(152, 341);
            this.bigPictureHolder.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.bigPictureHolder.TabIndex = 0;
            this.bigPictureHolder.TabStop = false;
            // 
            // descriptionPanel
            // 
            this.descriptionPanel.BackColor = System.Drawing.Color.White;
            this.descriptionPanel.Controls.Add(this.descriptionLabel);
            this.descriptionPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.descriptionPanel.Location = new System.Drawing.Point(158, 0);
            this.descriptionPanel.Name = "descriptionPanel";
            this.descriptionPanel.Padding = new System.Windows.Forms.Padding(7, 4, 7, 0);
            this.descriptionPanel.Size = new System.Drawing.Size(459, 52);
            this.descriptionPanel.TabIndex = 11;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.descriptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.descriptionLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.descriptionLabel.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.descriptionLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.descriptionLabel.Location = new System.Drawing.Point(7, 4);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(445, 48);
            this.descriptionLabel.TabIndex = 13;
            // 
            // splitterUp
            // 
            this.splitterUp.BackColor = System.Drawing.Color.White;
            this.splitterUp.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitterUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.splitterUp.Location = new System.Drawing.Point(158, 52);
            this.splitterUp.Name = "splitterUp";
            this.splitterUp.Size = new System.Drawing.Size(459, 10);
            this.splitterUp.TabIndex = 12;
            this.splitterUp.TabStop = false;
            // 
            // pagePanel
            // 
            this.pagePanel.BackColor = System.Drawing.SystemColors.Control;
            this.pagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pagePanel.Location = new System.Drawing.Point(158, 62);
            this.pagePanel.Name = "pagePanel";
            this.pagePanel.Size = new System.Drawing.Size(459, 285);
            this.pagePanel.TabIndex = 13;
            // 
            // WizardController
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(617, 403);
            this.Controls.Add(this.pagePanel);
            this.Controls.Add(this.splitterUp);
            this.Controls.Add(this.descriptionPanel);
            this.Controls.Add(this.bigPicturePanel);
            this.Controls.Add(this.splitterDown);
            this.Controls.Add(this.buttonPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardController";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WizardController_FormClosed);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.WizardController_Closing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.WizardController_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WizardController_KeyDown);
            this.buttonPanel.ResumeLayout(false);
            this.bigPicturePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bigPictureHolder)).EndInit();
            this.descriptionPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		#region private methods

		/// <summary>
		/// The page can veto leaving by returning false from OnBack.
		/// </summary>
		private void backButton_Click(object sender, System.EventArgs e)
		{
			if (CurrentPage.OnBack())
			{
				ShowPreviousPage();
			}
		}

		/// <summary>
		/// The form closes with OK whatever OnFinish returns. Because the result is OK, the Closing
		/// handler lets the close through without asking the page.
		/// </summary>
		private void finishButton_Click(object sender, System.EventArgs e)
		{
			CurrentPage.OnFinish();
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Closing then asks the current page whether to really cancel.
		/// </summary>
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Handles every non-OK close, including Cancel, Escape and the title-bar close box. The
		/// page's OnCancel decides, and only a confirmed cancel calls Rollback.
		/// </summary>
		private void WizardController_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(DialogResult.OK == DialogResult)
			{
				e.Cancel = false;
				return;
			}

			e.Cancel = !CurrentPage.OnCancel();

			if(!e.Cancel)
			{
				Rollback();
			}
		}

		/// <summary>
		/// Escape takes the same path as the Cancel button.
		/// </summary>
		private void WizardController_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
		}

		/// <summary>
		/// A page returns false from OnHelp to suppress the default help display.
		/// </summary>
		private void helpButton_Click(object sender, System.EventArgs e)
		{
			if(CurrentPage.OnHelp()) ShowHelp();
		}

		/// <summary>
		/// F1 takes the same route as the Help button.
		/// </summary>
		private void WizardController_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			if(CurrentPage.OnHelp()) ShowHelp();
		}

		private void nextButton_Click(object sender, System.EventArgs e)
		{
			if (CurrentPage.OnNext())
			{
				ShowNextPage();
			}
		}

		/// <summary>
		/// Setting the field to null after Stop makes the shutdown run once.
		/// </summary>
		private void WizardController_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (_HtmlHelp != null)
			{
				this._HtmlHelp.Stop();
				this._HtmlHelp = null;
			}
		}

		#endregion

		#region private methods
		/// <summary>
		/// Steps by increment from the current index and stops at the first enabled page, updating
		/// currentPageIndex at each step. Example: pages 0 to 3, current index 1, page 2 disabled,
		/// increment 1. Page 2 is skipped and page 3 is returned, with the index now 3. If the walk
		/// leaves the range, it returns null.
		/// </summary>
		private WizardPage GetNextPage(int increment)
		{
			WizardPage nextPage = null;
			int i = currentPageIndex + increment;
			for (; i < pages.Count && i >= 0; i += increment)
			{
				nextPage = pages[i];
				currentPageIndex = i;
				if (nextPage.Enabled) break;
			}
			if (i < 0 || i >= pages.Count) return null;
			return nextPage;
		}

		/// <summary>
		/// The keys are the flag values as decimal strings, so ShowButtons and EnableButtons can
		/// parse them back and test bits.
		/// </summary>
		private void InitButtons()
		{
			buttons.Add(((int)WizardButtons.Next).ToString(), nextButton);
			buttons.Add(((int)WizardButtons.Back).ToString(), backButton);
			buttons.Add(((int)WizardButtons.Cancel).ToString(), cancelButton);
			buttons.Add(((int)WizardButtons.Finish).ToString(), finishButton);
			buttons.Add(((int)WizardButtons.Help).ToString(), helpButton);
		}

		/// <summary>
		/// The old page gets Hide and then OnHide before the new one appears. OnShow comes last, so
		/// the page sets its buttons after the layout is done. Example caption: Title "Convert",
		/// page index 2 of 5, with the Title style and page title "Options", gives "Convert -
		/// Options (3/5)". The count includes disabled pages.
		/// </summary>
		private void ShowPage(int increment)
		{
			WizardPage nextPage = GetNextPage(increment);
			if (nextPage == null) return;

			if (currentPage != null)
			{
				currentPage.Hide();
				currentPage.OnHide();
			}

			currentPage = nextPage;
			currentPage.Visible = true;

			String titleFormat  = ((currentPage.Style & (int)WizardPage.WizardPageStyle.Title) != 0) ? " - " + currentPage.Title : "";
			String pageNroFormat = "(" + (currentPageIndex + 1).ToString() + "/" + pages.Count.ToString() + ")";

			Text = Title + titleFormat + " " + pageNroFormat;
			
			descriptionLabel.Text = currentPage.Description;

			// Resets to the plain Control colour first, so a picture-style page does not leave its
			// colours on the next page.
			bigPicturePanel.Visible = false;
			bigPicturePanel.BackColor = Color.FromKnownColor(KnownColor.Control);
			pagePanel.BackColor = Color.FromKnownColor(KnownColor.Control);
			splitterDown.BackColor = Color.FromKnownColor(KnownColor.Control);


			// Picture pages take the description panel's colour for the side, page and bottom
			// areas. The holder's width follows the side image when one is set.
			if ((currentPage.Style & (int)WizardPage.WizardPageStyle.Picture) != 0)
			{
				bigPicturePanel.Visible = true;
				bigPicturePanel.BackColor = descriptionPanel.BackColor;
				pagePanel.BackColor = descriptionPanel.BackColor;
				splitterDown.BackColor = descriptionPanel.BackColor;
				if (currentPage.SideImage != null)
				{
					bigPictureHolder.BackgroundImage = currentPage.SideImage;
					bigPictureHolder.Width = currentPage.SideImage.Width;
				}
			}
			// The top separator and the description panel are shown or hidden together with the
			// Description flag.
			splitterUp.Visible        = ((currentPage.Style & (int)WizardPage.WizardPageStyle.Description) != 0);
			descriptionPanel.Visible  = ((currentPage.Style & (int)WizardPage.WizardPageStyle.Description) != 0);

			currentPage.OnShow();
		}

		private void ShowNextPage()
		{
			_Backwards = false;
			this.ShowPage(1);
		}

		private void ShowPreviousPage()
		{
			_Backwards = true;
			this.ShowPage(-1);
		}

		/// <summary>
		/// Reads HelpAttribute from the page's type, including inherited attributes, and uses the
		/// first one found. A page type without it shows nothing.
		/// </summary>
		private void ShowHelp()
		{
			Object[] helpAttributes = CurrentPage.GetType().GetCustomAttributes(typeof(HelpAttribute), true);
			if (helpAttributes.Length != 0)
			{
				HelpAttribute helpAttribute = (HelpAttribute)helpAttributes[0];
                this._HtmlHelp.Display(helpAttribute.HelpID);
			}
		}


		delegate void SetStateCallback(Control control, bool state);

		/// <summary>
		/// When called from a thread other than the control's, this re-invokes itself on the UI
		/// thread through Invoke before setting Enabled.
		/// </summary>
		private void SetState(Control control, Boolean state)
		{
			if (control.InvokeRequired)
			{
				SetStateCallback d = new SetStateCallback(SetState);
				Invoke(d, new object[] { control, state });
			}
			else
			{
				control.Enabled = state;
			}
		}


		delegate void SetShowCallback(Control control, bool show);

		/// <summary>
		/// Uses the same thread marshalling as SetState, but for Visible.
		/// </summary>
		private void SetShow(Control control, Boolean show)
		{
			if (control.InvokeRequired)
			{
				SetShowCallback d = new SetShowCallback(SetShow);
				Invoke(d, new object[] { control, show });
			}
			else
			{
				control.Visible = show;
			}
		}

		#endregion
	}
}
