using System;





namespace Garletor.TranslationStudio.Plugins.ShowShortcuts

{
    public partial class ShowShortcutsDialog : System.Windows.Forms.Form

    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Button b_Close;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button b_Print;

        private string _content = "";



        public ShowShortcutsDialog(string content)

        {

            _content = content;



            InitializeComponent();

        }



        private void ShowShortcutsDialog_Load(object sender, EventArgs e)

        {

            this.webBrowser1.DocumentText = _content;

        }



        private void button2_Click(object sender, EventArgs e)

        {

            CleanTempDirectory();

            this.Close();

        }

    

        private void CleanTempDirectory()
        {
            string path = System.IO.Path.GetTempPath() + System.IO.Path.DirectorySeparatorChar + "showshortcuttemp" + System.IO.Path.DirectorySeparatorChar;

            if(System.IO.Directory.Exists(path))
            {
                foreach (string s in System.IO.Directory.GetFiles(path))
                {
                    System.IO.File.Delete(s);
                }

                System.IO.Directory.Delete(path);
            }
           
        }

        private void b_Print_Click(object sender, EventArgs e)
        {
            webBrowser1.ShowPrintDialog();

        }



        protected override void Dispose(bool disposing)

        {
            if (disposing && (components != null))

            {
                components.Dispose();

            }

            base.Dispose(disposing);

        }



        private void InitializeComponent()

        {

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowShortcutsDialog));

            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.b_Close = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.b_Print = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            resources.ApplyResources(this.webBrowser1, "webBrowser1");
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            // 
            // b_Close
            // 
            resources.ApplyResources(this.b_Close, "b_Close");
            this.b_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_Close.Name = "b_Close";
            this.b_Close.UseVisualStyleBackColor = true;
            this.b_Close.Click += new System.EventHandler(this.button2_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "*.html";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // b_Print
            // 
            resources.ApplyResources(this.b_Print, "b_Print");
            this.b_Print.Name = "b_Print";
            this.b_Print.UseVisualStyleBackColor = true;
            this.b_Print.Click += new System.EventHandler(this.b_Print_Click);
            // 
            // ShowShortcutsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.b_Print);
            this.Controls.Add(this.b_Close);
            this.Controls.Add(this.webBrowser1);
            this.Name = "ShowShortcutsDialog";
            this.Load += new System.EventHandler(this.ShowShortcutsDialog_Load);
            this.ResumeLayout(false);

        }
	}

}
