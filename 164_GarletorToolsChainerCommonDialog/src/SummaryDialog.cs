/*
 * Runs a wizard step that shows a summary page. InitialiseUI reads the HTML template whose path is
 * stored under "SummaryLocation". It replaces each ^condition^ with the result of a bool
 * expression and each [key] with that key's store value, then loads the result into the
 * WebBrowser. Exceptions from InitialiseUI end the step through OnFinished with an error result.
 * Save writes the rendered text to a user-chosen file, and Next and Back only raise OnFinished
 * with a direction.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Garletor.Tools.Chainer.Customisation;
using Garletor.Tools.Chainer.DataCollection;
using Garletor.Tools.Common;

namespace Garletor.Tools.Chainer.CommonDialogs
{
	public class SummaryDialog : CollectorControl
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TextBox lblSummary;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.WebBrowser wbSummary;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private TableLayoutPanel tableLayoutPanel1;
		private CollectorFooter collectorFooter1;
		private CollectorHeader collectorHeader1;

		public SummaryDialog()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Run only fills the page. A missing key, an unreadable file or a bad pattern ends the
		/// step with an Error wrapping the exception.
		/// </summary>
		public override void Run(int stepNumber, WorkflowDirection direction)
		{
			try
			{
				this.InitialiseUI();
			}
			catch(Exception exception)
			{
				this.OnFinished(
					new FinishedEventArgs(
						new TaskResult(
							new Error(exception)
						)
					)
				);
			}
		}

		protected static void LocalizeControl(Control control)
		{
			control.Text = (string)ChainerServices.DataStore[control.Name];
		}
		
		protected virtual void InitialiseUI()
		{
			// The flag is kept in the shared store, so the label is localized only the first time
			// any instance runs against that store.
			if (!ChainerServices.DataStore.ContainsKey("HasSetSummarySelectionUI"))
			{
				ChainerServices.DataStore["HasSetSummarySelectionUI"] = true;
				LocalizeControl(this.lblSummary);
			}

			//Need to get the summary into a string then replace the data store into it.
			string fileName= ChainerServices.DataStore["SummaryLocation"].ToString();
			string contents = new StreamReader(fileName).ReadToEnd();

			//Conditions sandwiched within ^carets^ are evaluated and replaced with the result.
			Regex conditionPattern = new Regex(@"\^([^\^]+)\^");
			// Each match is two carets with at least one non-caret character between them. For
			// example, "^A^" yields the inner text "A".
			MatchCollection matches = conditionPattern.Matches(contents);
			for (int i = 0; i < matches.Count; i++)
			{
				string match = matches[i].ToString();
				//Strip of the sandwiching characters and parse.
				Expression<bool> expression = new Expression<bool>( new TokenString( match.Substring( 1, match.Length -2 ) ) );

				// When evaluation throws, the error is only traced and the placeholder becomes
				// "True", so a broken condition reads as met.
				string evaluation = "True";

				try
				{
					evaluation = expression.Evaluate().ToString();
				}	catch (Exception e)
				{
					Trace.Write( "ERROR: An error occured trying to evaluate a summary condition : " + e.Message );
				}

				// Replace swaps every copy of the same text at once, so later matches with
				// identical text find nothing left to replace.
				contents = contents.Replace( match, evaluation );
			}

			//Tokens within [square brackets] are replaced with the value from the store, if present.
			Regex tokenPattern = new Regex( @"\[([^\]]+)\]" );
			// Conditions are resolved first, so a [key] written inside a ^condition^ reaches the
			// expression parser as written, not as a store value.
			matches = tokenPattern.Matches( contents );
			for ( int i = 0; i < matches.Count; i++ )
			{

				string match = matches[i].ToString();
				string key = match.Substring( 1, match.Length - 2 );
				// Unknown keys become empty text. For example, "[Foo]" with no "Foo" entry
				// vanishes from the page.
				string returnValue = "";
				if ( ChainerServices.DataStore.ContainsKey( key ) )
					returnValue = ChainerServices.DataStore[key].ToString();

				contents = contents.Replace( match, returnValue );
			}
			if ( fileName != "" && fileName != null )
			{
				this.wbSummary.DocumentText = contents;
			}
		}
		
		private void buttonNext_Click(object sender, EventArgs e)
		{
			this.OnFinished(new FinishedEventArgs(WorkflowDirection.Forward));
		}

		private void buttonBack_Click(object sender, EventArgs e)
		{
			this.OnFinished(new FinishedEventArgs(WorkflowDirection.Backward));
		}

		private void SummaryDialog_Load(object sender, EventArgs e)
		{

		} 

		private void btnSave_Click(object sender, EventArgs e)
		{
			Stream myStream;
			// This new local dialog hides the designer-created field of the same name.
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();

			string fileName;
			// With "Demo" under "ProductName", the suggested name is "Demo Summary.htm".
			if (ChainerServices.DataStore.ContainsKey("ProductName"))
				fileName = ChainerServices.DataStore["ProductName"].ToString() + " Summary.htm";
			else
				fileName = "Summary.htm";

			saveFileDialog1.Filter = "Html files (*.htm)|*.htm|All files (*.*)|*.*";
			saveFileDialog1.FilterIndex = 1;
			saveFileDialog1.RestoreDirectory = true;
			saveFileDialog1.FileName = fileName;

			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				if ((myStream = saveFileDialog1.OpenFile()) != null)
				{
					StreamWriter sw = new StreamWriter(myStream);
					// The saved text is the substituted HTML shown in the browser, not the
					// template.
					sw.Write(this.wbSummary.DocumentText);
					sw.Flush();
					myStream.Close();
				}
			}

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SummaryDialog));
            this.lblSummary = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.wbSummary = new System.Windows.Forms.WebBrowser();
            this.btnSave = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.collectorFooter1 = new Garletor.Tools.Chainer.CommonDialogs.CollectorFooter();
            this.collectorHeader1 = new Garletor.Tools.Chainer.CommonDialogs.CollectorHeader();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSummary
            // 
            this.lblSummary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSummary.BackColor = System.Drawing.SystemColors.Control;
            this.lblSummary.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblSummary.Location = new System.Drawing.Point(3, 59);
            this.lblSummary.Multiline = true;
            this.lblSummary.Name = "lblSummary";
            this.lblSummary.Size = new System.Drawing.Size(494, 49);
            this.lblSummary.TabIndex = 11;
            this.lblSummary.Text = resources.GetString("lblSummary.Text");
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.wbSummary);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 111);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(500, 206);
            this.panel1.TabIndex = 12;
            // 
            // wbSummary
            // 
            this.wbSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbSummary.Location = new System.Drawing.Point(0, 0);
            this.wbSummary.Margin = new System.Windows.Forms.Padding(0);
            this.wbSummary.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbSummary.Name = "wbSummary";
            this.wbSummary.Size = new System.Drawing.Size(498, 204);
            this.wbSummary.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(422, 320);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 13;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblSummary, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnSave, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.collectorFooter1, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.collectorHeader1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(500, 375);
            this.tableLayoutPanel1.TabIndex = 14;
            // 
            // collectorFooter1
            // 
            this.collectorFooter1.AutoSize = true;
            this.collectorFooter1.BackEnabled = true;
            this.collectorFooter1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.collectorFooter1.Location = new System.Drawing.Point(0, 346);
            this.collectorFooter1.Margin = new System.Windows.Forms.Padding(0);
            this.collectorFooter1.Name = "collectorFooter1";
            this.collectorFooter1.NextEnabled = true;
            this.collectorFooter1.Size = new System.Drawing.Size(500, 29);
            this.collectorFooter1.TabIndex = 14;
            this.collectorFooter1.UseDefaultCancelHandling = true;
            this.collectorFooter1.BackClick += new System.EventHandler(this.buttonBack_Click);
            this.collectorFooter1.NextClick += new System.EventHandler(this.buttonNext_Click);
            // 
            // collectorHeader1
            // 
            this.collectorHeader1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.collectorHeader1.Location = new System.Drawing.Point(3, 3);
            this.collectorHeader1.Name = "collectorHeader1";
            this.collectorHeader1.Size = new System.Drawing.Size(494, 50);
            this.collectorHeader1.TabIndex = 15;
            // 
            // SummaryDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SummaryDialog";
            this.Load += new System.EventHandler(this.SummaryDialog_Load);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
