/*
 * Provides the wizard page where the user picks the input file and the output, termbase definition
 * and log file paths for the selected plugin. When the page is shown, the fields are filled from
 * the shared ConversionDefinition, or cleared if the plugin changed since the last visit. On Next,
 * the paths are validated: the input must exist, the targets must be creatable, all four must be
 * distinct, and each must match its dialog filter. The user then confirms any overwrite, the paths
 * are copied into the definition, and the plugin's Init runs. Any failure shows a message and
 * keeps the user on this page.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Garletor.MultiTerm.Convert.Utility;

namespace Garletor.MultiTerm.Convert.Wizard
{
	/// <summary>
	/// This is the Wizard Setup page
	/// </summary>
  [HelpAttribute(104, "MTConvertWizard_Specify_Files")]
  internal class InputPage : WizardPage
  {
		private System.Windows.Forms.TextBox inputText;
		private System.Windows.Forms.Label inputLabel;
		private System.Windows.Forms.Button inputBrowseButton;
		private System.Windows.Forms.Label outputLabel;
		private System.Windows.Forms.TextBox outputText;
	  private System.Windows.Forms.Button logBrowseButton;
		private System.Windows.Forms.TextBox logText;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox definitionText;
		private System.Windows.Forms.Button definitionBrowse;
	  private System.Windows.Forms.Button outputBrowseButton;

    /// <summary>
    /// The plugin seen on the last OnShow. It is null until the first showing, so the first visit
    /// always loads paths from the definition.
    /// </summary>
    private Api.IConversionPlugin plugin = null;

    public InputPage()
    {
      InitializeComponent();
      Localization.AddLocalizableForm(this);
    }

    public override void OnShow()
    {
      base.OnShow ();
      ConversionWizard wizard = (ConversionWizard)WizardController;      
      if (plugin != null && wizard.Definition.ConversionPlugin != plugin) 
      {
        inputText.Text = "";
        outputText.Text = "";
        definitionText.Text = "";
        logText.Text = "";        
      } 
      else 
      {
        inputText.Text = wizard.Definition.InputFileName;
        outputText.Text = wizard.Definition.OutputFileName;
        definitionText.Text = wizard.Definition.DefinitionFileName;
        logText.Text = wizard.Definition.LogFileName;        
      }
      plugin = wizard.Definition.ConversionPlugin;
    }

    /// <summary>
    /// TestInputPaths throws on any validation failure and returns true when a target file already
    /// exists. Both exceptions and a No answer return false, which keeps the page.
    /// </summary>
    public override bool OnNext()
    {
      try 
      {
        if (TestInputPaths()) 
        {
          if (MessageBox.Show(General.GetStringFromResource("Garletor.MultiTerm.Convert.Api.Resource.Strings", "pathsOverwritten"), WizardController.Title, MessageBoxButtons.YesNo) == DialogResult.No) 
          {
            return false;
          }
        }
      } 
      catch (Exception e)
      {
        MessageBox.Show(e.Message, WizardController.Title);
        return false;
      }
      
      ConversionWizard wizard = (ConversionWizard)WizardController;
      // Paths are stored in the definition before plugin Init runs, so they remain saved even when
      // Init fails.
      wizard.Definition.InputFileName = inputText.Text;
      wizard.Definition.OutputFileName = outputText.Text;
      wizard.Definition.DefinitionFileName = definitionText.Text;
      wizard.Definition.LogFileName = logText.Text;
      
      try 
      {
        wizard.Definition.ConversionPlugin.Init();
      } 
      catch (Exception e) 
      {
        MessageBox.Show(Localization.GetString("errorOnInitPlugin") + "\r\n" + e.Message, 
          WizardController.Title);
        return false;
      }

      return base.OnNext ();
    }

    public override bool OnBack()
    {
      ConversionWizard wizard = (ConversionWizard)WizardController;      
      Api.IConversionPlugin previousPlugin = wizard.Definition.ConversionPlugin;
      return base.OnBack();
    }

		private void InitializeComponent()
		{
			this.inputText = new System.Windows.Forms.TextBox();
			this.inputLabel = new System.Windows.Forms.Label();
			this.inputBrowseButton = new System.Windows.Forms.Button();
			this.outputLabel = new System.Windows.Forms.Label();
			this.outputText = new System.Windows.Forms.TextBox();
			this.outputBrowseButton = new System.Windows.Forms.Button();
			this.logBrowseButton = new System.Windows.Forms.Button();
      this.logText = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.definitionBrowse = new System.Windows.Forms.Button();
			this.definitionText = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// definitionBrowse
			// 
			this.definitionBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.definitionBrowse.Location = new System.Drawing.Point(488, 168);
			this.definitionBrowse.Name = "definitionBrowse";
			this.definitionBrowse.Size = new System.Drawing.Size(104, 23);
			this.definitionBrowse.TabIndex = 8;
			this.definitionBrowse.Text = "Brow&se...";
			this.definitionBrowse.Click += new System.EventHandler(this.definitionBrowse_Click);
			// 
			// definitionText
			// 
			this.definitionText.Location = new System.Drawing.Point(16, 168);
			this.definitionText.Name = "definitionText";
			this.definitionText.Size = new System.Drawing.Size(464, 20);
			this.definitionText.TabIndex = 7;
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(16, 152);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(480, 16);
			this.label2.TabIndex = 6;
			this.label2.Text = "&Termbase definition file name:";
			// 
			// logBrowseButton
			// 
			this.logBrowseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.logBrowseButton.Location = new System.Drawing.Point(488, 232);
			this.logBrowseButton.Name = "logBrowseButton";
			this.logBrowseButton.Size = new System.Drawing.Size(104, 23);
			this.logBrowseButton.TabIndex = 11;
      this.logBrowseButton.Text = "Bro&wse...";
      this.logBrowseButton.Click += new System.EventHandler(this.logBrowseButton_Click);

			// 
			// logText
			// 
			this.logText.Location = new System.Drawing.Point(16, 232);
			this.logText.Name = "logText";
			this.logText.Size = new System.Drawing.Size(464, 20);
			this.logText.TabIndex = 10;
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(16, 216);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(480, 16);
			this.label1.TabIndex = 9;
			this.label1.Text = "&Log file name:";
			// 
			// outputBrowseButton
			// 
			this.outputBrowseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.outputBrowseButton.Location = new System.Drawing.Point(488, 104);
			this.outputBrowseButton.Name = "outputBrowseButton";
			this.outputBrowseButton.Size = new System.Drawing.Size(104, 23);
			this.outputBrowseButton.TabIndex = 5;
			this.outputBrowseButton.Text = "B&rowse...";
			this.outputBrowseButton.Click += new System.EventHandler(this.outputBrowseButton_Click);
			// 
			// outputText
			// 
			this.outputText.Location = new System.Drawing.Point(16, 104);
			this.outputText.Name = "outputText";
			this.outputText.Size = new System.Drawing.Size(464, 20);
			this.outputText.TabIndex = 4;
			// 
			// outputLabel
			// 
			this.outputLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.outputLabel.Location = new System.Drawing.Point(16, 88);
			this.outputLabel.Name = "outputLabel";
			this.outputLabel.Size = new System.Drawing.Size(480, 16);
			this.outputLabel.TabIndex = 3;
			this.outputLabel.Text  = "&Output file name:";
			// 
			// inputBrowseButton
			// 
			this.inputBrowseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.inputBrowseButton.Location = new System.Drawing.Point(488, 40);
			this.inputBrowseButton.Name = "inputBrowseButton";
			this.inputBrowseButton.Size = new System.Drawing.Size(104, 23);
			this.inputBrowseButton.TabIndex = 2;
			this.inputBrowseButton.Text = "Brows&e...";
			this.inputBrowseButton.Click += new System.EventHandler(this.inputBrowseButton_Click);
			// 
			// inputLabel
			// 
			this.inputLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.inputLabel.Location = new System.Drawing.Point(16, 24);
			this.inputLabel.Name = "inputLabel";
			this.inputLabel.Size = new System.Drawing.Size(480, 16);
			this.inputLabel.TabIndex = 0;
			this.inputLabel.Text = "&Input file name:";
			// 
			// inputText
			// 
			this.inputText.Location = new System.Drawing.Point(16, 40);
			this.inputText.Name = "inputText";
			this.inputText.Size = new System.Drawing.Size(464, 20);
			this.inputText.TabIndex = 1;
			// 
			// InputPage
			// 
			this.Controls.Add(this.definitionBrowse);
			this.Controls.Add(this.definitionText);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.logBrowseButton);
			this.Controls.Add(this.logText);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.outputBrowseButton);
			this.Controls.Add(this.outputText);
			this.Controls.Add(this.outputLabel);
			this.Controls.Add(this.inputBrowseButton);
			this.Controls.Add(this.inputLabel);
			this.Controls.Add(this.inputText);
			this.Name = "InputPage";
			this.Size = new System.Drawing.Size(600, 285);
			this.ResumeLayout(false);
      this.PerformLayout();

		}

    // Event handler: Browse Input file
    private void inputBrowseButton_Click(object sender, EventArgs e)
    {

      // Picking an input fills only the empty target fields, each derived from the input's full
      // path. For example, C:\data\terms.csv gives C:\data\terms.mtf.xml, terms.xdt and terms.log
      // in the same folder.
      ConversionWizard wizard = (ConversionWizard)WizardController;
      OpenFileDialog open = new OpenFileDialog();
      open.Filter = wizard.Definition.ConversionPlugin.InputFileFilter;
      if (open.ShowDialog() == DialogResult.OK) 
      {
        inputText.Text = open.FileName;
        FileInfo info = new FileInfo(open.FileName);
        if (outputText.Text.Trim() == "") 
        {
          outputText.Text = Path.ChangeExtension(info.FullName, ".mtf.xml");
        }
        if (definitionText.Text.Trim() == "") 
        {
          definitionText.Text = Path.ChangeExtension(info.FullName, ".xdt");
        }
        if (logText.Text.Trim() == "") 
        {
          logText.Text = Path.ChangeExtension(info.FullName, ".log");
        }
      }
    }

    // Event handler: Browse Output file
    private void outputBrowseButton_Click(object sender, EventArgs e)
    {
      ConversionWizard wizard = (ConversionWizard)WizardController;
      SaveFileDialog save = new SaveFileDialog();
      // Output, definition and log dialogs use localized filter strings, the same strings that
      // VerifyExtensions checks against.
      save.Filter = Localization.GetString("mtixOutputFilter");
      if (save.ShowDialog() == DialogResult.OK) 
      {
        outputText.Text = save.FileName;
      }
    }

    // Event handler: Browse Definition file
    private void definitionBrowse_Click(object sender, EventArgs e)
    {
      ConversionWizard wizard = (ConversionWizard)WizardController;
      SaveFileDialog save = new SaveFileDialog();
      save.Filter = Localization.GetString("termbaseDefinitionOutputFilter");
      if (save.ShowDialog() == DialogResult.OK) 
      {
        definitionText.Text = save.FileName;
      }
    }

    // Event handler: Browse Log file
    private void logBrowseButton_Click(object sender, EventArgs e)
    {
      ConversionWizard wizard = (ConversionWizard)WizardController;
      SaveFileDialog save = new SaveFileDialog();
      save.Filter = Localization.GetString("logOutputFilter");
      if (save.ShowDialog() == DialogResult.OK) 
      {
        logText.Text = save.FileName;
      }
    }

    /// <summary>
    /// Checks run in a fixed order, and each field gets focus before its check, so the offending
    /// box is focused when an exception leaves. A missing target is probed by creating and deleting
    /// it, so an invalid or unwritable path throws from File.Create. Returns whether any of the
    /// three target files already exists.
    /// </summary>
    private bool TestInputPaths()
    {
      bool overwrite = false;
      string error;

      inputText.Focus();
      if (!File.Exists(inputText.Text))
      {
        throw new Exception(Localization.GetString("inputFileNotExists"));
      }

      outputText.Focus();
      if (!File.Exists(outputText.Text)) 
      {
        FileStream stream = File.Create(outputText.Text);
        stream.Close();
        File.Delete(outputText.Text);
      } 
      else 
      {
        overwrite = true;
      }

      definitionText.Focus();
      if (!File.Exists(definitionText.Text)) 
      {
        FileStream stream = File.Create(definitionText.Text);
        stream.Close();
        File.Delete(definitionText.Text);
      } 
      else 
      {
        overwrite = true;
      }

      logText.Focus();
      if (!File.Exists(logText.Text))
      {
        FileStream stream = File.Create(logText.Text);
        stream.Close();
        File.Delete(logText.Text);
      } 
      else 
      {
        overwrite = true;
      }

      if (!VerifyDuplicatePaths()) 
      {
        throw new Exception(Localization.GetString("duplicateFileName"));
      }

      if (!VerifyExtensions(out error)) 
      {
        throw new Exception(error);
      }

      inputText.Focus();
      return overwrite;
    }

    /// <summary>
    /// Compares full paths in lower case, so a case difference or a relative form of the same file
    /// still counts as a duplicate. Each path is checked against every earlier one.
    /// </summary>
    private bool VerifyDuplicatePaths()
    {
      System.Collections.ArrayList files = new System.Collections.ArrayList();
      FileInfo info = new FileInfo(inputText.Text);
      string filename = info.FullName.ToLower();
      files.Add(filename);
      info = new FileInfo(outputText.Text);
      filename = info.FullName.ToLower();
      if (files.Contains(filename))
      {
        return false;
      }

      files.Add(filename);
      info = new FileInfo(definitionText.Text);
      filename = info.FullName.ToLower();
      if (files.Contains(filename)) 
      {
        return false;
      }

      files.Add(filename);
      info = new FileInfo(logText.Text);
      filename = info.FullName.ToLower();
      if (files.Contains(filename))
      {
        return false;
      }

      return true;
    }

    private bool VerifyExtensions(out string error)
    {
      ConversionWizard wizard = (ConversionWizard)WizardController;
      
      string filter = wizard.Definition.ConversionPlugin.InputFileFilter;
      if (!FileMatchesFilter(inputText.Text, filter, out error)) 
      {
        return false;
      }

      filter = Localization.GetString("mtixOutputFilter");
      if (!FileMatchesFilter(outputText.Text, filter, out error)) 
      {
        return false;
      }

      filter = Localization.GetString("termbaseDefinitionOutputFilter");
      if (!FileMatchesFilter(definitionText.Text, filter, out error)) 
      {
        return false;
      }

      filter = Localization.GetString("logOutputFilter");
      if (!FileMatchesFilter(logText.Text, filter, out error)) 
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// The filter uses the dialog format description|patterns|description|patterns, so odd indexes
    /// hold pattern lists split on ';'. Each pattern's text from its last dot is matched as a
    /// suffix, and patterns ending in ".*" are skipped. For example, with "XML files|*.xml;*.tbx",
    /// "C:\a.XML" is lowercased, ends with ".xml", and passes.
    /// </summary>
    private bool FileMatchesFilter(string filename, string filter, out string error)
    {
      error = "";
      filename = filename.ToLower();
      filter = filter.ToLower();

      string[] split1 = filter.Split(new char[] {'|'});

      for (int i = 1; i < split1.Length; i+=2) 
      {
        string[] split2 = split1[i].Split(new char[] {';'});

        foreach(string extension in split2) 
        {
          if (!extension.EndsWith(".*") && filename.EndsWith(extension.Substring(extension.LastIndexOf('.')))) 
          {
            return true;
          }
        }
      }

      // The message names the lowercased file name and only the first pattern group.
      error = string.Format(Localization.GetString("errorWrongFileExtension"), 
          filename, split1[1]);
      return false;
    }
  }
}
