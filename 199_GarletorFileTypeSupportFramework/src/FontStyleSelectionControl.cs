using System;
using System.Windows.Forms;
using System.Text;

namespace Garletor.FileTypeSupport.Framework.AdministrationUI
{
    /// <summary>
    /// Small control that allows the selection of simple properties; bold, italic, strikethrough underline
    /// Allows Selection inherit, activation and deactivation of the property.
    /// </summary>
    /// <remarks>Uses the ComboBox control that provides three states:
    ///     Inherit; the property is selected from inheritance or parent styles
    ///     Activate; the property has the style activated
    ///     Deactivate; the property is deactivated.
    /// </remarks>
    public class FontStyleSelectionControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox fontStyleSelectionComboBox;

        /// <summary>
        /// Constructor: Sets the initial selection of the ComboBox to None (inherit)
        /// </summary>
        public FontStyleSelectionControl()
        {
            InitializeComponent();
            // Index 0 is Inherit. The change handler runs here too, but OnFontChange has no
            // subscribers yet, so nothing is raised.
            fontStyleSelectionComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Property encapsulates the Combo Box selection into a FontStyleEnum value
        /// </summary>
        public FontStyleEnum Selection
        {
            get
            {
                // Index order must match the combo box items and the setter: 0 Inherit, 1
                // Activate, 2 Deactivate. No selection (-1) reads as Inherit.
                switch (fontStyleSelectionComboBox.SelectedIndex)
                {
                    case 1:
                        return FontStyleEnum.Activate;
                    case 2:
                        return FontStyleEnum.Deactivate;
                    default:
                        return FontStyleEnum.Inherit;
                }
            }

            set
            {
                // Any value other than Activate or Deactivate, including an undefined cast,
                // selects Inherit. Setting the index already shown raises no change event, so
                // OnFontChange does not fire either.
                switch (value)
                {
                    case FontStyleEnum.Activate:
                        fontStyleSelectionComboBox.SelectedIndex = 1;
                        break;
                    case FontStyleEnum.Deactivate:
                        fontStyleSelectionComboBox.SelectedIndex = 2;
                        break;
                    default:
                        fontStyleSelectionComboBox.SelectedIndex = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Delegate that handles the setting of a font
        /// </summary>
        public delegate void FontChange();

        /// <summary>
        /// Event that is fired when the state is changed
        /// </summary>
        public event FontChange OnFontChange;

        /// <summary>
        /// Event stub that handles the on changed event of the combo box
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">EventArgs</param>
        private void fontStyleSelectionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fire event if not null
            if (OnFontChange != null)
                OnFontChange();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FontStyleSelectionControl));
            this.fontStyleSelectionComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // fontStyleSelectionComboBox
            // 
            resources.ApplyResources(this.fontStyleSelectionComboBox, "fontStyleSelectionComboBox");
            this.fontStyleSelectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fontStyleSelectionComboBox.FormattingEnabled = true;
            this.fontStyleSelectionComboBox.Items.AddRange(new object[] {
            resources.GetString("fontStyleSelectionComboBox.Items"),
            resources.GetString("fontStyleSelectionComboBox.Items1"),
            resources.GetString("fontStyleSelectionComboBox.Items2")});
            this.fontStyleSelectionComboBox.Name = "fontStyleSelectionComboBox";
            this.fontStyleSelectionComboBox.SelectedIndexChanged += new System.EventHandler(this.fontStyleSelectionComboBox_SelectedIndexChanged);
            // 
            // FontStyleSelectionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fontStyleSelectionComboBox);
            this.Name = "FontStyleSelectionControl";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
