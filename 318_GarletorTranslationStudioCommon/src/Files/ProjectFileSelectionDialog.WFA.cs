/*
 * Lets the user pick files of a project, filtered by one of its languages. The constructor puts a
 * project-language combo box at the front of the designer-built tool strip. When the dialog loads
 * and each time the language changes, the file list is rebuilt from ProjectFileProvider for the
 * current Project and shown in the file explorer control. SelectedFiles returns that control's
 * selection. Project must be set before the dialog loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI;
using Garletor.ProjectApi;
using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.Common.Files
{
  public class ProjectFileSelectionDialog : Form
  {
    public ProjectFileSelectionDialog()
    {
      InitializeComponent();
      _fileExplorerControl.FileDataController = new FileDataController();
      _languagesComboBox = new ProjectLanguagesComboBox {ShowSourceLanguage = true};
      var languagesControlHost = new ToolStripControlHost(_languagesComboBox);
      // Index 0 places the combo box before the show-descendants button that InitializeComponent
      // already added.
      _toolStrip.Items.Insert(0, languagesControlHost);
      _languagesComboBox.SelectedIndexChanged += _languagesComboBox_SelectedIndexChanged;
    }

    /// <summary>
    /// Replaceable source of the file list; the default asks the project itself. Replace it before
    /// the dialog loads so that the first list uses it.
    /// </summary>
    public IProjectFileProvider ProjectFileProvider { get; set; } = new DefaultProjectFileProvider();

    public IProject Project
    {
      get => _project;
      set
      {
        _project = value;
        // The combo box takes its languages from the same project that UpdateFiles queries.
        _languagesComboBox.Project = value;
      }
    }

    public IProjectFile[] SelectedFiles => _fileExplorerControl.SelectedFiles;

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // With no selection, SelectedLanguage would have nothing to give, so the first entry is
      // chosen. That change itself raises SelectedIndexChanged.
      if (_languagesComboBox.SelectedIndex == -1)
        _languagesComboBox.SelectedIndex = 0;
      UpdateFiles();
      // 200 is the width at standard DPI, scaled for the current display.
      _languagesComboBox.Width = DpiAwareUtil.AdjustWidthForCurrentDpi(200);
    }

    protected override void OnHelpRequested(HelpEventArgs hevent)
    {
      base.OnHelpRequested(hevent);

      GlobalServices.HelpService.ShowContextHelp("Select_Files");
      hevent.Handled = true;
    }

    private void _languagesComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateFiles();
    }

    /// <summary>
    /// Project is dereferenced here, so it must be non-null on load and on every language change.
    /// Each call replaces the whole file data rather than merging into it.
    /// </summary>
    private void UpdateFiles() => _fileExplorerControl.FileData = new SimpleFileData(
      ProjectFileProvider.GetProjectFiles(Project, _languagesComboBox.SelectedLanguage), Project.Name);

    private void _showAllDescendantsButton_Click(object sender, EventArgs e)
    {
      // The button is CheckOnClick, so Checked already holds the new state when Click fires.
      _fileExplorerControl.AllDescendants = _showAllDescendantsButton.Checked;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(ProjectFileSelectionDialog));
      _buttonPanel = new ButtonPanel();
      _tableLayoutPanel = new TableLayoutPanel();
      _toolStrip = new ToolStrip();
      _showAllDescendantsButton = new ToolStripButton();
      _fileExplorerControl = new FileExplorerControl();
      _tableLayoutPanel.SuspendLayout();
      _toolStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // _buttonPanel
      // 
      _buttonPanel.ButtonHeight = 23;
      _buttonPanel.ButtonMargin = 8;
      _buttonPanel.ButtonRightMargin = 8;
      _buttonPanel.ButtonTopMargin = 8;
      _buttonPanel.ButtonWidth = 75;
      resources.ApplyResources(_buttonPanel, "_buttonPanel");
      _buttonPanel.Name = "_buttonPanel";
      // 
      // _tableLayoutPanel
      // 
      resources.ApplyResources(_tableLayoutPanel, "_tableLayoutPanel");
      _tableLayoutPanel.Controls.Add(_toolStrip, 0, 0);
      _tableLayoutPanel.Controls.Add(_fileExplorerControl, 0, 1);
      _tableLayoutPanel.Name = "_tableLayoutPanel";
      // 
      // _toolStrip
      // 
      resources.ApplyResources(_toolStrip, "_toolStrip");
      _toolStrip.GripStyle = ToolStripGripStyle.Hidden;
      _toolStrip.Items.AddRange(new ToolStripItem[] {
            _showAllDescendantsButton});
      _toolStrip.Name = "_toolStrip";
      _toolStrip.RenderMode = ToolStripRenderMode.System;
      // 
      // _showAllDescendantsButton
      // 
      _showAllDescendantsButton.CheckOnClick = true;
      _showAllDescendantsButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
      _showAllDescendantsButton.Image = ImageResources.ShowSubFolders;
      resources.ApplyResources(_showAllDescendantsButton, "_showAllDescendantsButton");
      _showAllDescendantsButton.Name = "_showAllDescendantsButton";
      _showAllDescendantsButton.Click += new System.EventHandler(this._showAllDescendantsButton_Click);
      // 
      // _fileExplorerControl
      // 
      _fileExplorerControl.AllDescendants = false;
      resources.ApplyResources(_fileExplorerControl, "_fileExplorerControl");
      _fileExplorerControl.Name = "_fileExplorerControl";
      _fileExplorerControl.OnlyShowTranslatableFiles = false;
      _fileExplorerControl.UniqueName = null;
      // 
      // ProjectFileSelectionDialog
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(_tableLayoutPanel);
      this.Controls.Add(_buttonPanel);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ProjectFileSelectionDialog";
      this.ShowIcon = false;
      _tableLayoutPanel.ResumeLayout(false);
      _tableLayoutPanel.PerformLayout();
      _toolStrip.ResumeLayout(false);
      _toolStrip.PerformLayout();
      this.ResumeLayout(false);

    }

    #region Fields
    private readonly ProjectLanguagesComboBox _languagesComboBox;
    private IProject _project;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;
    private ButtonPanel _buttonPanel;
    private TableLayoutPanel _tableLayoutPanel;
    private ToolStrip _toolStrip;
    private ToolStripButton _showAllDescendantsButton;
    private FileExplorerControl _fileExplorerControl;
    #endregion

    /// <summary>
    /// Used unless ProjectFileProvider is replaced; it delegates to the project for the chosen
    /// language.
    /// </summary>
    private class DefaultProjectFileProvider : IProjectFileProvider
    {
      public IProjectFile[] GetProjectFiles(IProject project, Language language) =>
        project.GetProjectFiles(language);
    }
  }
}
