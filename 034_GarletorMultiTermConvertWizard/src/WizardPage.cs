/*
 * Base UserControl for wizard pages, driven by WizardController. The controller assigns itself and
 * calls Init, then calls OnShow and OnHide as pages change. It asks OnNext, OnBack, OnFinish,
 * OnCancel and OnHelp before acting. The defaults allow every action, confirm cancel with a Yes/No
 * box, and show a next-style button set.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Drawing;

using Garletor.MultiTerm.Convert.Utility;

namespace Garletor.MultiTerm.Convert.Wizard
{
    /// <summary>
    /// Base class for all pages in the wizard.
    /// </summary>
	public class WizardPage : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Bit flags combined into Style. The controller tests each bit separately.
		/// </summary>
		public enum WizardPageStyle
		{
			Title       = 1,
			Description = 2,
			Picture     = 4,
		}
				
		private String title;
		private String description;
		private int style;
		private Bitmap sideImage;
		private WizardController wizardController;

		public WizardPage()
		{}

		public virtual void Init()
		{
			// The default style is 3 (Title|Description), with no side picture.
			style = (int)(WizardPageStyle.Title|WizardPageStyle.Description);
			sideImage = null;
		}

		public virtual Boolean OnNext()
		{
			return true;
		}

        public virtual Boolean OnBack()
        {
            return true;
        }

        public virtual Boolean OnFinish()
        {
            return true;
        }

        public virtual Boolean OnHelp()
        {
            return true;
        }

        /// <summary>
        /// Needs wizardController, which InitPage assigns, for the message box caption. Yes allows
        /// the close.
        /// </summary>
        public virtual Boolean OnCancel()
        {
            String text = Localization.GetString("onCancel");
            DialogResult result = MessageBox.Show(text, wizardController.Title, MessageBoxButtons.YesNo);
            return result == DialogResult.Yes;
        }

        /// <summary>
        /// Finish sits at the same spot as Next in the controller, so hiding Finish leaves Next
        /// visible there.
        /// </summary>
        public virtual void OnShow()
        {
            wizardController.ShowButtons(WizardButtons.AllWithNext, true);
            wizardController.ShowButtons(WizardButtons.Finish, false);

            wizardController.EnableButtons(WizardButtons.AllWithNext, true);
        }

        public virtual void OnHide()
        {}

        public String Key
        {
            get { return this.Name; }
        }

        public String Title
        {
            get { return title; }
            // A null assignment is ignored and the previous value is kept.
            set { if(value != null) title = value; }
        }

        public String Description
        {
            get { return description; }
            set { if(value != null) description = value; }
        }

        public int Style
        {
            get { return style; }
            set { style = value; }
        }

        public Bitmap SideImage
        {
            get { return sideImage; }
            set { sideImage = value; }
        }

        public WizardController WizardController
        {
            get { return wizardController; }
            set { wizardController = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The page disposes the bitmap assigned through SideImage.
                if(sideImage != null) sideImage.Dispose();
            }

            base.Dispose(disposing);
        }
	}
} 
