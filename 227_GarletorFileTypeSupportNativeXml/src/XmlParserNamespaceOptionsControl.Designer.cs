namespace Garletor.FileTypeSupport.Native.Xml
{
    partial class XmlParserNamespaceOptionsControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XmlParserNamespaceOptionsControl));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._listView_Namespaces = new System.Windows.Forms.ListView();
            this.columnHeaderPrefix = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeaderUri = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this._button_Add = new System.Windows.Forms.Button();
            this._button_Edit = new System.Windows.Forms.Button();
            this._button_Remove = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this._radioButton_UseUserDeclarations = new System.Windows.Forms.RadioButton();
            this._radioButton_UseDocumentDeclarations = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this._radioButton_UseUserDeclarations);
            this.groupBox1.Controls.Add(this._radioButton_UseDocumentDeclarations);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this._listView_Namespaces, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._button_Add, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this._button_Edit, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this._button_Remove, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // _listView_Namespaces
            // 
            resources.ApplyResources(this._listView_Namespaces, "_listView_Namespaces");
            this._listView_Namespaces.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderPrefix,
            this.columnHeaderUri});
            this._listView_Namespaces.FullRowSelect = true;
            this._listView_Namespaces.Name = "_listView_Namespaces";
            this.tableLayoutPanel1.SetRowSpan(this._listView_Namespaces, 4);
            this._listView_Namespaces.UseCompatibleStateImageBehavior = false;
            this._listView_Namespaces.View = System.Windows.Forms.View.Details;
            this._listView_Namespaces.SelectedIndexChanged += new System.EventHandler(this._listView_Namespaces_SelectedIndexChanged);
            // 
            // columnHeaderPrefix
            // 
            resources.ApplyResources(this.columnHeaderPrefix, "columnHeaderPrefix");
            // 
            // columnHeaderUri
            // 
            resources.ApplyResources(this.columnHeaderUri, "columnHeaderUri");
            // 
            // _button_Add
            // 
            resources.ApplyResources(this._button_Add, "_button_Add");
            this._button_Add.Name = "_button_Add";
            this._button_Add.UseVisualStyleBackColor = true;
            this._button_Add.Click += new System.EventHandler(this._button_Add_Click);
            // 
            // _button_Edit
            // 
            resources.ApplyResources(this._button_Edit, "_button_Edit");
            this._button_Edit.Name = "_button_Edit";
            this._button_Edit.UseVisualStyleBackColor = true;
            this._button_Edit.Click += new System.EventHandler(this._button_Edit_Click);
            // 
            // _button_Remove
            // 
            resources.ApplyResources(this._button_Remove, "_button_Remove");
            this._button_Remove.Name = "_button_Remove";
            this._button_Remove.UseVisualStyleBackColor = true;
            this._button_Remove.Click += new System.EventHandler(this._button_Remove_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // _radioButton_UseUserDeclarations
            // 
            resources.ApplyResources(this._radioButton_UseUserDeclarations, "_radioButton_UseUserDeclarations");
            this._radioButton_UseUserDeclarations.Name = "_radioButton_UseUserDeclarations";
            this._radioButton_UseUserDeclarations.TabStop = true;
            this._radioButton_UseUserDeclarations.UseVisualStyleBackColor = true;
            this._radioButton_UseUserDeclarations.CheckedChanged += new System.EventHandler(this._radioButton_UseUserDeclarations_CheckedChanged);
            // 
            // _radioButton_UseDocumentDeclarations
            // 
            resources.ApplyResources(this._radioButton_UseDocumentDeclarations, "_radioButton_UseDocumentDeclarations");
            this._radioButton_UseDocumentDeclarations.Name = "_radioButton_UseDocumentDeclarations";
            this._radioButton_UseDocumentDeclarations.TabStop = true;
            this._radioButton_UseDocumentDeclarations.UseVisualStyleBackColor = true;
            this._radioButton_UseDocumentDeclarations.CheckedChanged += new System.EventHandler(this._radioButton_UseDocumentDeclarations_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // XmlParserNamespaceOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "XmlParserNamespaceOptionsControl";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton _radioButton_UseUserDeclarations;
        private System.Windows.Forms.RadioButton _radioButton_UseDocumentDeclarations;
        private System.Windows.Forms.ListView _listView_Namespaces;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button _button_Remove;
        private System.Windows.Forms.Button _button_Add;
        private System.Windows.Forms.Button _button_Edit;
        private System.Windows.Forms.ColumnHeader columnHeaderPrefix;
        private System.Windows.Forms.ColumnHeader columnHeaderUri;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
