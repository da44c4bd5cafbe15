namespace Garletor.FileTypeSupport.Native.Xml
{
    partial class FontStyleSelectionControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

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
            this.fontStyleSelectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.fontStyleSelectionComboBox, "fontStyleSelectionComboBox");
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

        private System.Windows.Forms.ComboBox fontStyleSelectionComboBox;
    }
}
