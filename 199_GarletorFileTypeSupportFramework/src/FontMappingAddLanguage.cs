/*
 * Offers a dialog listing the keys of a caller-supplied Hashtable as unchecked languages and hands
 * back the ones the user checks. The constructor stores the table and the Load handler reads it,
 * so the table must be filled before the form is shown. Clicking OK with at least one entry
 * checked appends the checked names to SelectedLangs and sets DialogResult to OK. Clicking OK with
 * nothing checked shows an error instead.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Framework.AdministrationUI
{
    /// <summary>
    /// Form that allows the selection of languages to add a font mapping to
    /// </summary>
    public class FontMappingAddLanguage : System.Windows.Forms.Form
    {
        private System.Windows.Forms.CheckedListBox clb_Languages;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components;
        private ButtonPanel buttonPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private readonly Hashtable availableLangs;

        /// <summary>
        /// The selected languages to add the font mapping to
        /// </summary>
        public ArrayList SelectedLangs { get; set; } = new ArrayList();

        /// <summary>
        /// Constructor taking available langauges to add mapping to as argument
        /// </summary>
        /// <param name="AvailableLangs">Hashtable of key =lang value = list of fonts for that language</param>
        public FontMappingAddLanguage(Hashtable AvailableLangs)
        {
            availableLangs = AvailableLangs;
            InitializeComponent();
        }

        /// <summary>
        /// Loadin up languages when lauching form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LangAdd_Load(object sender, EventArgs e)
        {
            // Only the keys are used and the values are ignored. The foreach casts each key to
            // string, so a non-string key throws InvalidCastException. Because the list box is
            // Sorted, the languages appear alphabetically whatever order the Hashtable yields.
            foreach (string lang in availableLangs.Keys)
                clb_Languages.Items.Add(lang, false);
        }

        /// <summary>
        /// Generated layout code
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FontMappingAddLanguage));
            this.clb_Languages = new System.Windows.Forms.CheckedListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonPanel1 = new Garletor.FileTypeSupport.Framework.AdministrationUI.ButtonPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // clb_Languages
            // 
            resources.ApplyResources(this.clb_Languages, "clb_Languages");
            this.clb_Languages.CheckOnClick = true;
            this.clb_Languages.FormattingEnabled = true;
            this.clb_Languages.Name = "clb_Languages";
            this.clb_Languages.Sorted = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonPanel1
            // 
            this.buttonPanel1.ButtonHeight = 23;
            this.buttonPanel1.ButtonMargin = 8;
            this.buttonPanel1.ButtonRightMargin = 8;
            this.buttonPanel1.Buttons = Garletor.FileTypeSupport.Framework.AdministrationUI.Buttons.OKCancel;
            this.buttonPanel1.ButtonTopMargin = 8;
            this.buttonPanel1.ButtonWidth = 75;
            resources.ApplyResources(this.buttonPanel1, "buttonPanel1");
            this.buttonPanel1.MinimumSize = new System.Drawing.Size(174, 39);
            this.buttonPanel1.Name = "buttonPanel1";
            this.buttonPanel1.ButtonClicked += new Garletor.FileTypeSupport.Framework.AdministrationUI.ButtonClickEventHandler(this.buttonPanel1_ButtonClicked);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.clb_Languages, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // FontMappingAddLanguage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.buttonPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FontMappingAddLanguage";
            this.Load += new System.EventHandler(this.LangAdd_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Handle the clicking on a button in the ButtonPanel
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="buttonType">The type of button clicked</param>
        private void buttonPanel1_ButtonClicked(Button sender, Buttons buttonType)
        {
            if (buttonType == Buttons.OK)
            {
                if (clb_Languages.CheckedItems.Count == 0)
                {
                    MessageBox.Show("Select at least one language item.", 
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // With nothing checked, the result is set to None rather than OK, so the
                    // caller never receives OK with an empty SelectedLangs.
                    DialogResult = DialogResult.None;
                }
                else
                {
                    // Checked names are appended to SelectedLangs without clearing it first. A
                    // button other than OK reaches no branch and changes nothing here.
                    foreach (string lang in clb_Languages.CheckedItems)
                        SelectedLangs.Add(lang);
                    DialogResult = DialogResult.OK;
                }
            }
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
