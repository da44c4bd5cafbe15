/*
 * Asks whether to open one of a set of existing translatable files or to create a new one. Callers
 * fill TranslatableFiles, which adds one grid row per file and selects the first row. After the
 * dialog closes, they read ShouldOpenExistingTranslatableFile and SelectedTranslatableFile. The
 * grid is enabled only in open mode, and pressing OK in that mode with no selected row warns and
 * keeps the dialog open. The header bitmap made in the constructor is released when the form is
 * disposed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI;
using Garletor.ProjectApi;
namespace Garletor.TranslationStudio.Common.Files
{
  public class SelectProjectDialog : Form
  {
    public SelectProjectDialog()
    {
      InitializeComponent();

      // Set up the dialog's icon
      var ico = ImageResources.SelectProjectDialog;
      // The icon becomes a 32×32 bitmap owned by this form. The icon is disposed at once, and the
      // bitmap is disposed in SelectProjectDialog_Disposed.
      _image = IconUtil.IconToBitmap(ico, 32, 32);
      _pictureBox.Image = _image;
      ico.Dispose();

      Disposed += SelectProjectDialog_Disposed;

      _grid.DisplayLayout.Bands[0].Columns["Name"].AutoSizeMode = ColumnAutoSizeMode.AllRowsInBand;
      SetHeaderCaptions();
    }

    private void SetHeaderCaptions()
    {
      var band = _grid.DisplayLayout.Bands[0];
      SetColumnCaption(band, "Name", StringResources.SelectProjectDialog_NameHeaderCaption);
      SetColumnCaption(band, "SourceLanguage", StringResources.SelectProjectDialog_SourceLanguageHeaderCaption);
      SetColumnCaption(band, "TargetLanguage", StringResources.SelectProjectDialog_TargetLanguageHeaderCaption);
    }

    /// <summary>
    /// A column key not present in the band is skipped instead of throwing.
    /// </summary>
    private void SetColumnCaption(UltraGridBand band, string columnKey, string caption)
    {
      var column = band.Columns[columnKey];
      if (column != null)
        column.Header.Caption = caption;
    }

    protected override void OnHelpRequested(HelpEventArgs hevent)
    {
      GlobalServices.HelpService.ShowContextHelp("Select_Project_File");
      hevent.Handled = true;
      // Handled is set before the base call, so the base handler sees the request as already
      // handled.
      base.OnHelpRequested(hevent);
    }

    private void SelectProjectDialog_Disposed(object sender, System.EventArgs e)
    {
      // The picture box is detached first so that it never paints a disposed image.
      _pictureBox.Image = null;
      _image.Dispose();
      _image = null;
    }

    public ITranslatableFile[] TranslatableFiles
    {
      get => _translatableFiles;

      set
      {
        _translatableFiles = value;
        // Suspending notifications keeps the grid from refreshing once per added row.
        _dataSource.SuspendBindingNotifications();
        // value must not be null. An empty array adds no rows and leaves nothing selected.
        foreach (var file in _translatableFiles)
        {
          var row = _dataSource.Rows.Add();
          // Tag keeps the file object attached to its row.
          row.Tag = file;

          row["Name"] = file.CurrentFilename;
          row["SourceLanguage"] = file.Project.SourceLanguage.DisplayName;
          // Source files leave TargetLanguage empty, so such a row shows only its name and source
          // language.
          if (!file.IsSource)
            row["TargetLanguage"] = file.Language.DisplayName;
        }
        _dataSource.ResumeBindingNotifications();

        if (_grid.Rows.Count > 0)
          _grid.Rows[0].Selected = true;
      }
    }

    public bool ShouldOpenExistingTranslatableFile
    {
      get => _openRadioButton.Checked;
      set => _openRadioButton.Checked = value;
    }

    public ITranslatableFile SelectedTranslatableFile
    {
      get
      {
        // Returns null before TranslatableFiles is set, and whenever zero or several rows are
        // selected.
        if (_translatableFiles == null || (_grid.Selected.Rows.Count != 1))
          return null;

        // ListIndex is the row's position in the data source, which matches the array because rows
        // were added in array order. Sorting by a header click does not change it.
        var index = _grid.Selected.Rows[0].ListIndex;
        return _translatableFiles[index];
      }
    }

    private void _buttonPanel_ButtonClicked(Button sender, Buttons buttonType)
    {
      if (buttonType == Buttons.OK)
      {
        if (ShouldOpenExistingTranslatableFile && SelectedTranslatableFile == null)
        {
          GlobalServices.MessageService.ShowWarning(StringResources.SelectProjectDialog_SelectProject);
          // DialogResult None cancels the close that OK would cause, so the user can pick a file
          // or switch to new.
          DialogResult = DialogResult.None;
        }
      }
    }

    private void _openRadioButton_CheckedChanged(object sender, System.EventArgs e)
    {
      // Row selection matters only when opening an existing file, so the grid is usable only in
      // that mode.
      _grid.Enabled = _openRadioButton.Checked;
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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectProjectDialog));
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SourceLanguage");
      Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TargetLanguage");
      Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Name");
      Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("SourceLanguage");
      Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("TargetLanguage");
      this._buttonPanel = new Garletor.Platform.UI.ButtonPanel();
      this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this._openRadioButton = new System.Windows.Forms.RadioButton();
      this._newRadioButton = new System.Windows.Forms.RadioButton();
      this._messageLabel = new System.Windows.Forms.Label();
      this._pictureBox = new System.Windows.Forms.PictureBox();
      this._grid = new Infragistics.Win.UltraWinGrid.UltraGrid();
      this._dataSource = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
      this._tableLayoutPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._grid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this._dataSource)).BeginInit();
      this.SuspendLayout();
      // 
      // _buttonPanel
      // 
      this._buttonPanel.ButtonHeight = 23;
      this._buttonPanel.ButtonMargin = 8;
      this._buttonPanel.ButtonRightMargin = 8;
      this._buttonPanel.ButtonTopMargin = 8;
      this._buttonPanel.ButtonWidth = 75;
      resources.ApplyResources(this._buttonPanel, "_buttonPanel");
      this._buttonPanel.MinimumSize = new System.Drawing.Size(257, 39);
      this._buttonPanel.Name = "_buttonPanel";
      this._buttonPanel.ButtonClicked += new Garletor.Platform.Interfaces.UI.ButtonClickEventHandler(this._buttonPanel_ButtonClicked);
      // 
      // _tableLayoutPanel
      // 
      resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
      this._tableLayoutPanel.Controls.Add(this._openRadioButton, 0, 1);
      this._tableLayoutPanel.Controls.Add(this._newRadioButton, 0, 3);
      this._tableLayoutPanel.Controls.Add(this._messageLabel, 1, 0);
      this._tableLayoutPanel.Controls.Add(this._pictureBox, 0, 0);
      this._tableLayoutPanel.Controls.Add(this._grid, 0, 2);
      this._tableLayoutPanel.Name = "_tableLayoutPanel";
      // 
      // _openRadioButton
      // 
      resources.ApplyResources(this._openRadioButton, "_openRadioButton");
      this._openRadioButton.Checked = true;
      this._tableLayoutPanel.SetColumnSpan(this._openRadioButton, 2);
      this._openRadioButton.Name = "_openRadioButton";
      this._openRadioButton.TabStop = true;
      this._openRadioButton.UseVisualStyleBackColor = true;
      this._openRadioButton.CheckedChanged += new System.EventHandler(this._openRadioButton_CheckedChanged);
      // 
      // _newRadioButton
      // 
      resources.ApplyResources(this._newRadioButton, "_newRadioButton");
      this._tableLayoutPanel.SetColumnSpan(this._newRadioButton, 2);
      this._newRadioButton.Name = "_newRadioButton";
      this._newRadioButton.UseVisualStyleBackColor = true;
      // 
      // _messageLabel
      // 
      resources.ApplyResources(this._messageLabel, "_messageLabel");
      this._messageLabel.Name = "_messageLabel";
      // 
      // _pictureBox
      // 
      resources.ApplyResources(this._pictureBox, "_pictureBox");
      this._pictureBox.Name = "_pictureBox";
      this._pictureBox.TabStop = false;
      // 
      // _grid
      // 
      resources.ApplyResources(this._grid, "_grid");
      this._tableLayoutPanel.SetColumnSpan(this._grid, 2);
      this._grid.DataSource = this._dataSource;
      appearance1.BackColor = System.Drawing.SystemColors.Window;
      appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
      this._grid.DisplayLayout.Appearance = appearance1;
      this._grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
      ultraGridColumn1.AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
      ultraGridColumn1.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
      ultraGridColumn1.Header.VisiblePosition = 0;
      ultraGridColumn1.Width = 152;
      ultraGridColumn2.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
      ultraGridColumn2.Header.Caption = resources.GetString("resource.Caption");
      ultraGridColumn2.Header.VisiblePosition = 1;
      ultraGridColumn2.Width = 172;
      ultraGridColumn3.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
      ultraGridColumn3.Header.Caption = resources.GetString("resource.Caption1");
      ultraGridColumn3.Header.VisiblePosition = 2;
      ultraGridColumn3.Width = 167;
      ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3});
      this._grid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
      this._grid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
      this._grid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
      appearance3.BackColor = System.Drawing.SystemColors.ActiveBorder;
      appearance3.BackColor2 = System.Drawing.SystemColors.ControlDark;
      appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
      appearance3.BorderColor = System.Drawing.SystemColors.Window;
      this._grid.DisplayLayout.GroupByBox.Appearance = appearance3;
      appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
      this._grid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance4;
      this._grid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
      this._grid.DisplayLayout.GroupByBox.Hidden = true;
      appearance2.BackColor = System.Drawing.SystemColors.ControlLightLight;
      appearance2.BackColor2 = System.Drawing.SystemColors.Control;
      appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
      appearance2.ForeColor = System.Drawing.SystemColors.GrayText;
      this._grid.DisplayLayout.GroupByBox.PromptAppearance = appearance2;
      this._grid.DisplayLayout.MaxColScrollRegions = 1;
      this._grid.DisplayLayout.MaxRowScrollRegions = 1;
      this._grid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
      this._grid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
      appearance5.BackColor = System.Drawing.SystemColors.Window;
      this._grid.DisplayLayout.Override.CardAreaAppearance = appearance5;
      appearance6.BorderColor = System.Drawing.Color.Silver;
      appearance6.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
      this._grid.DisplayLayout.Override.CellAppearance = appearance6;
      this._grid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
      this._grid.DisplayLayout.Override.CellPadding = 0;
      appearance7.BackColor = System.Drawing.SystemColors.Control;
      appearance7.BackColor2 = System.Drawing.SystemColors.ControlDark;
      appearance7.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
      appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
      appearance7.BorderColor = System.Drawing.SystemColors.Window;
      this._grid.DisplayLayout.Override.GroupByRowAppearance = appearance7;
      resources.ApplyResources(appearance8, "appearance8");
      this._grid.DisplayLayout.Override.HeaderAppearance = appearance8;
      this._grid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
      this._grid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
      appearance9.BackColor = System.Drawing.SystemColors.Window;
      appearance9.BorderColor = System.Drawing.Color.Silver;
      this._grid.DisplayLayout.Override.RowAppearance = appearance9;
      this._grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
      appearance10.BackColor = System.Drawing.SystemColors.ControlLight;
      this._grid.DisplayLayout.Override.TemplateAddRowAppearance = appearance10;
      this._grid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
      this._grid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
      this._grid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
      this._grid.Name = "_grid";
      // 
      // _dataSource
      // 
      this._dataSource.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn3});
      this._dataSource.UseBindingSource = true;
      // 
      // SelectProjectDialog
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this._tableLayoutPanel);
      this.Controls.Add(this._buttonPanel);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SelectProjectDialog";
      this.ShowIcon = false;
      this._tableLayoutPanel.ResumeLayout(false);
      this._tableLayoutPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._grid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this._dataSource)).EndInit();
      this.ResumeLayout(false);
    }

    #region Fields
    private ITranslatableFile[] _translatableFiles;
    private Image _image;
    private IContainer components = null;
    private ButtonPanel _buttonPanel;
    private TableLayoutPanel _tableLayoutPanel;
    private RadioButton _openRadioButton;
    private RadioButton _newRadioButton;
    private Label _messageLabel;
    private PictureBox _pictureBox;
    private UltraGrid _grid;
    private UltraDataSource _dataSource;
    #endregion
  }
}
