/*
 * Windows Forms control for picking the source and target language and an optional filter
 * expression for dictionary generation. The owning page pushes in the language lists, field
 * definitions, selections and filter through properties, then reads the selections and filter back
 * out. The language properties forward straight to the two combo boxes. The filter is kept in a
 * field and edited through a modal dialog, and the read-only text box is refreshed whenever the
 * filter changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Common;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.UI;
using Garletor.TranslationStudio.Common.TranslationMemory;
using Garletor.TranslationStudio.Common.TranslationMemory.FilterExpressions;

namespace Garletor.TranslationStudio.Common.AutoSuggest
{
  public class GenerateAutoSuggestDictionaryOptionsControl : UserControl, Desktop.Platform.Wizard.Interfaces.IWizardControl
  {
    private IList<Language> _availableSourceLanguages;
    private IList<Language> _availableTargetLanguages;
    /// <summary>
    /// Field definitions handed to the filter dialog so it can offer them; this control does not
    /// read them itself.
    /// </summary>
    private FieldDefinitionCollection _fields;
    private FilterExpression _filter;

    private IContainer components;
    private Label _filterLabel;
    private TextBox _filterTextBox;
    private Button _editFilterButton;
    private FlagsComboBox _targetComboBox;
    private FlagsComboBox _sourceComboBox;
    private Label _sourceLabel;
    private Label _targetLabel;
    private TableLayoutPanel _tableLayoutPanel;

    public GenerateAutoSuggestDictionaryOptionsControl()
    {
      InitializeComponent();
      // Runs at construction so the text box shows the no-filter text before any filter is
      // assigned.
      UpdateFilterTextBox();
    }

    public IList<Language> AvailableSourceLanguages
    {
      get { return _availableSourceLanguages; }
      set
      {
        _availableSourceLanguages = value;
        // The setter both stores the list and repopulates the combo box, so assigning a new list
        // replaces the available choices.
        _sourceComboBox.SetLanguages(value);
      }
    }

    public IList<Language> AvailableTargetLanguages
    {
      get { return _availableTargetLanguages; }
      set
      {
        _availableTargetLanguages = value;
        _targetComboBox.SetLanguages(value);
      }
    }

    public Language SelectedSourceLanguage
    {
      get { return _sourceComboBox.SelectedLanguage; }
      set { _sourceComboBox.SelectedLanguage = value; }
    }

    public Language SelectedTargetLanguage
    {
      get { return _targetComboBox.SelectedLanguage; }
      set { _targetComboBox.SelectedLanguage = value; }
    }

    public bool SourceLanguageEnabled
    {
      get { return _sourceComboBox.Enabled; }
      set { _sourceComboBox.Enabled = value; }
    }

    public bool TargetLanguageEnabled
    {
      get { return _targetComboBox.Enabled; }
      set { _targetComboBox.Enabled = value; }
    }

    public FieldDefinitionCollection Fields
    {
      get { return _fields; }
      set { _fields = value; }
    }

    public FilterExpression Filter
    {
      get { return _filter; }
      set
      {
        _filter = value;
        UpdateFilterTextBox();
      }
    }

    public bool FilterEnabled
    {
      // The getter reports only the button's state, while the setter switches the label, text box
      // and button together.
      get { return _editFilterButton.Enabled; }
      set
      {
        _filterLabel.Enabled = value;
        _filterTextBox.Enabled = value;
        _editFilterButton.Enabled = value;
      }
    }

    private void _editFilterButton_Click(object sender, EventArgs eventArgs)
    {
      FilterExpressionDialogFactory factory = new FilterExpressionDialogFactory();
      using (var dialog = factory.CreateFilterExpressionDialog())
      {
        dialog.Fields = _fields;
        dialog.FilterExpression = _filter;

        // Only OK takes the dialog's filter; any other result keeps the previous filter and text
        // unchanged.
        if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
        {
          _filter = dialog.FilterExpression;
          UpdateFilterTextBox();
        }
      }
    }

    /// <summary>
    /// A null filter shows the no-filter resource text instead of a display string.
    /// </summary>
    private void UpdateFilterTextBox()
    {
      if (_filter != null)
      {
        _filterTextBox.Text = Util.GetFilterExpressionDisplayString(_filter);
      }
      else
      {
        _filterTextBox.Text = StringResources.NoFilterSet;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Layout comes from resources. The filter text box is read-only, and both combo boxes are
    /// owner-drawn, sorted drop-down lists.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(GenerateAutoSuggestDictionaryOptionsControl));
      _filterLabel = new Label();
      _filterTextBox = new TextBox();
      _editFilterButton = new Button();
      _targetComboBox = new FlagsComboBox();
      _sourceComboBox = new FlagsComboBox();
      _sourceLabel = new Label();
      _targetLabel = new Label();
      _tableLayoutPanel = new TableLayoutPanel();
      _tableLayoutPanel.SuspendLayout();
      SuspendLayout();
      //
      // _filterLabel
      //
      resources.ApplyResources(_filterLabel, "_filterLabel");
      _filterLabel.Name = "_filterLabel";
      //
      // _filterTextBox
      //
      resources.ApplyResources(_filterTextBox, "_filterTextBox");
      _filterTextBox.Name = "_filterTextBox";
      _filterTextBox.ReadOnly = true;
      //
      // _editFilterButton
      //
      resources.ApplyResources(_editFilterButton, "_editFilterButton");
      _editFilterButton.Name = "_editFilterButton";
      _editFilterButton.UseVisualStyleBackColor = true;
      _editFilterButton.Click += _editFilterButton_Click;
      //
      // _targetComboBox
      //
      resources.ApplyResources(_targetComboBox, "_targetComboBox");
      _targetComboBox.DisplayMember = "DisplayName";
      _targetComboBox.DrawMode = DrawMode.OwnerDrawFixed;
      _targetComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      _targetComboBox.FormattingEnabled = true;
      _targetComboBox.Name = "_targetComboBox";
      _targetComboBox.SelectedLanguage = (Language)resources.GetObject("_targetComboBox.SelectedLanguage");
      _targetComboBox.ShouldSort = true;
      _targetComboBox.ValueMember = "lcid";
      //
      // _sourceComboBox
      //
      resources.ApplyResources(_sourceComboBox, "_sourceComboBox");
      _sourceComboBox.DisplayMember = "DisplayName";
      _sourceComboBox.DrawMode = DrawMode.OwnerDrawFixed;
      _sourceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      _sourceComboBox.FormattingEnabled = true;
      _sourceComboBox.Name = "_sourceComboBox";
      _sourceComboBox.SelectedLanguage = (Language)resources.GetObject("_sourceComboBox.SelectedLanguage");
      _sourceComboBox.ShouldSort = true;
      _sourceComboBox.ValueMember = "lcid";
      //
      // _sourceLabel
      //
      resources.ApplyResources(_sourceLabel, "_sourceLabel");
      _sourceLabel.Name = "_sourceLabel";
      //
      // _targetLabel
      //
      resources.ApplyResources(_targetLabel, "_targetLabel");
      _targetLabel.Name = "_targetLabel";
      //
      // _tableLayoutPanel
      //
      resources.ApplyResources(_tableLayoutPanel, "_tableLayoutPanel");
      _tableLayoutPanel.Controls.Add(_editFilterButton, 2, 2);
      _tableLayoutPanel.Controls.Add(_targetLabel, 0, 1);
      _tableLayoutPanel.Controls.Add(_filterLabel, 0, 2);
      _tableLayoutPanel.Controls.Add(_filterTextBox, 1, 2);
      _tableLayoutPanel.Controls.Add(_sourceLabel, 0, 0);
      _tableLayoutPanel.Controls.Add(_targetComboBox, 1, 1);
      _tableLayoutPanel.Controls.Add(_sourceComboBox, 1, 0);
      _tableLayoutPanel.Name = "_tableLayoutPanel";
      //
      // GenerateAutoSuggestDictionaryOptionsControl
      //
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(_tableLayoutPanel);
      Name = "GenerateAutoSuggestDictionaryOptionsControl";
      _tableLayoutPanel.ResumeLayout(false);
      _tableLayoutPanel.PerformLayout();
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
