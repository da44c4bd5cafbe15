using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Native.Xml
{
  /// <summary>
  /// Summary description for TextFormattingControl.
  /// </summary>
  public class TextFormattingControl : System.Windows.Forms.UserControl,
                                       IFormattingVisitor
  {
    /// <summary>
    /// Set only by SetColourSelected, after a colour is picked or loaded. GetFormatSettings needs
    /// both this flag and the checkbox, so a ticked box with no colour chosen yields no TextColor.
    /// </summary>
    private bool _IsColourSelected;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
    private System.Windows.Forms.CheckBox specifyColourCheckBox;
    private System.Windows.Forms.Button colourButton;
    private ColorDialog colorDialog;
    private GroupBox groupBox2;
    private GroupBox groupBox3;
    private GroupBox groupBox5;
    private FontSelectionControl fontSelectionControl;
    private FontSizeControl fontSizeControl;
    private FontStyleControl fontStyleControl;
    private GroupBox groupBox1;
    private GroupBox groupBox4;
    private RichTextBox sampleTextBox;
    private Panel colourPanel;

    /// <summary>
    /// TextFormattingControl constructor
    /// </summary>
    public TextFormattingControl()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();
      // All three font sub-controls feed the same sample text refresh.
      fontSelectionControl.OnFontChange +=
        new FontSelectionControl.FontChange(HandleFontChanged);
      fontSizeControl.OnFontChange +=
        new FontSizeControl.FontChange(HandleFontChanged);
      fontStyleControl.OnFontChange +=
        new FontStyleControl.FontChange(HandleFontChanged);
      // Matches the button to the checkbox state loaded from the designer resources.
      EnableColourButton(specifyColourCheckBox.Checked);
    }

    #region Public
    /// <summary>
    /// Sets the initial properties to display on the dialog box
    /// </summary>
    /// <param name="formatting">
    /// Collection of properties to set. The value must therefore be in the
    /// form types that the native file type understands, e.g. if \b x object is
    /// passed, the object must correspond to one of the object in the
    /// Garletor.FileTypeSupport.Framework.Formatting namespace. However this
    /// is not validated hence it's is possible to pass any object as long
    /// as it inherits from Garletor.FileTypeSupport.Framework.Formatting.IFormattingItem
    /// </param>
    public void SetFormattingProperties(IFormatting formatting)
    {
      // Each item calls its matching Visit method. BackgroundColor, TextDirection and
      // UnknownFormatting items are ignored. An empty collection leaves every control as it is.
      foreach(IFormattingItem item in formatting.Values)
      {
        item.AcceptVisitor(this);
      }
    }

    /// <summary>
    /// Gets the new format settings
    /// </summary>
    /// <returns>A collection of IFormattingItem</returns>
    public List<IFormattingItem> GetFormatSettings()
    {
      // Only properties the user chose to specify are added; the list is empty when nothing is
      // specified.
      List<IFormattingItem> retList = new List<IFormattingItem>();

      #region Font Name
      if (fontSelectionControl.SpecifyFont)
      {
        retList.Add(new FontName(
          fontSelectionControl.SelectedFontName));
      }
      #endregion

      #region Font Size
      if (fontSizeControl.SpecifyFontSize)
      {
        retList.Add(new FontSize(
          fontSizeControl.SelectedFontSize));
      }
      #endregion

      #region Font Style

      // Bold
      if(fontStyleControl.Bold != FontStyleEnum.NoChange)
      {
        // Tri-state: NoChange adds no item, Activate gives Bold(true), and any other value gives
        // Bold(false). The same rule applies to the next three styles.
        retList.Add(new Bold(
          (fontStyleControl.Bold == FontStyleEnum.Activate)));
      }

      // Italic
      if(fontStyleControl.Italic != FontStyleEnum.NoChange)
      {
        retList.Add(new Italic(
          (fontStyleControl.Italic == FontStyleEnum.Activate)));
      }

      // Underline
      if(fontStyleControl.Underline != FontStyleEnum.NoChange)
      {
        retList.Add(new Underline(
          (fontStyleControl.Underline == FontStyleEnum.Activate)));
      }

      // Strikethrough
      if(fontStyleControl.Strikethrough != FontStyleEnum.NoChange)
      {
        retList.Add(new Strikethrough(
          (fontStyleControl.Strikethrough == FontStyleEnum.Activate)));
      }

      // TextPosition (Super-/Subscript)
      if(fontStyleControl.Position != TextPosition.SuperSub.Invalid)
      {
        // Invalid counts as "not set", so no TextPosition item is added for it.
        retList.Add(new TextPosition(fontStyleControl.Position));
      }
      #endregion

      #region Colour
      if((this.specifyColourCheckBox.Checked) && (_IsColourSelected))
      {
        // The dialog keeps the last colour picked or loaded, so it is the source of the value.
        retList.Add(new TextColor(colorDialog.Color));
      }
      #endregion

      return retList;
    }
    #endregion

    #region Private
    private void colourButton_Click(object sender, System.EventArgs e)
    {
      DialogResult result = this.colorDialog.ShowDialog();
      // On Cancel the previous colour and flag stay as they were.
      if (result == DialogResult.OK)
      {
        SetColourSelected();
      }
    }

    private void SetColourSelected()
    {
      _IsColourSelected = true;
      colourPanel.BackColor = colorDialog.Color;
      HandleFontChanged();
    }

    private void EnableColourButton(bool enable)
    {
      this.colourButton.Enabled = enable;
    }

    private void specifyColourCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
      EnableColourButton(specifyColourCheckBox.Checked);
    }

    private void HandleFontChanged()
    {
      // The sample only shows Activate; NoChange and deactivated both render as not set.
      bool bold = (fontStyleControl.Bold == FontStyleEnum.Activate);
      bool italic = (fontStyleControl.Italic == FontStyleEnum.Activate);
      bool underline = (fontStyleControl.Underline == FontStyleEnum.Activate);
      bool strikethrough = (fontStyleControl.Strikethrough == FontStyleEnum.Activate);
      System.Drawing.FontStyle style =
        System.Drawing.FontStyle.Regular;
      if (bold)
      {
        // A plain assignment is enough because style is still Regular here. Bold plus underline
        // gives Bold | Underline.
        style = System.Drawing.FontStyle.Bold;
      }
      if (italic)
      {
        style = style | System.Drawing.FontStyle.Italic;
      }
      if (underline)
      {
        style = style | System.Drawing.FontStyle.Underline;
      }
      if (strikethrough)
      {
        style = style | System.Drawing.FontStyle.Strikeout;
      }
      // The sample uses the selected name and size even when SpecifyFont or SpecifyFontSize is
      // off. The Font constructor throws if the size is not positive.
      Font f = new Font(fontSelectionControl.SelectedFontName,
        fontSizeControl.SelectedFontSize, style);
      sampleTextBox.Font = f;
      // Until a colour is selected, the sample keeps its default text colour.
      if (_IsColourSelected)
      {
        sampleTextBox.ForeColor = colorDialog.Color;
      }
    }
    #endregion

    #region IVisitor Members
    /// <summary>
    /// This is a generated method. If you want to change the behaviour of
    /// this method then copy it to an implementation of the
    /// interface Garletor.FileTypeSupport.Framework.Formatting.IFormattingVisitor.
    /// </summary>
    public void VisitBackgroundColor(BackgroundColor item)
    {
    }

    /// <summary>
    /// This is a generated method. If you want to change the behaviour of
    /// this method then copy it to an implementation of the
    /// interface Garletor.FileTypeSupport.Framework.Formatting.IFormattingVisitor.
    /// </summary>
    public void VisitBold(Bold item)
    {
      fontStyleControl.SetBold(item);
    }

    /// <summary>
    /// This is a generated method. If you want to change the behaviour of
    /// this method then copy it to an implementation of the
    /// interface Garletor.FileTypeSupport.Framework.Formatting.IFormattingVisitor.
    /// </summary>
    public void VisitFontName(FontName item)
    {
      fontSelectionControl.SetFontNameProperty(item);
    }

    /// <summary>
    /// This is a generated method. If you want to change the behaviour of
    /// this method then copy it to an implementation of the
    /// interface Garletor.FileTypeSupport.Framework.Formatting.IFormattingVisitor.
    /// </summary>
    public void VisitFontSize(FontSize item)
    {
      fontSizeControl.SetFontSizeProperty(item);
    }

    /// <summary>
    /// This is a generated method. If you want to change the behaviour of
    /// this method then copy it to an implementation of the
    /// interface Garletor.FileTypeSupport.Framework.Formatting.IFormattingVisitor.
    /// </summary>
    public void VisitItalic(Italic item)
    {
      fontStyleControl.SetItalic(item);
    }

    /// <summary>
    /// This is a generated method. If you want to change the behaviour of
    /// this method then copy it to an implementation of the
    /// interface Garletor.FileTypeSupport.Framework.Formatting.IFormattingVisitor.
    /// </summary>
    /// <param name="item"></param>
    public void VisitStrikethrough(Strikethrough item)
    {
      fontStyleControl.SetStrikethrough(item);
    }

    /// <summary>
    /// This is a generated method. If you want to change the behaviour of
    /// this method then copy it to an implementation of the
    /// interface Garletor.FileTypeSupport.Framework.Formatting.IFormattingVisitor.
    /// </summary>
    /// <param name="item"></param>
    public void VisitTextColor(TextColor item)
    {
      // Set the dialog colour first, because SetColourSelected reads colorDialog.Color.
      colorDialog.Color = item.Value;

      // Check the check box
      this.specifyColourCheckBox.Checked = true;
      // Setting Checked raises no CheckedChanged when the box is already checked, so the button is
      // enabled explicitly either way.
      EnableColourButton(true);
      SetColourSelected();
    }

    /// <summary>
    /// This is a generated method. If you want to change the behaviour of
    /// this method then copy it to an implementation of the
    /// interface Garletor.FileTypeSupport.Framework.Formatting.IFormattingVisitor.
    /// </summary>
    public void VisitTextDirection(TextDirection item)
    {
    }

    /// <summary>
    /// This is a generated method. If you want to change the behaviour of
    /// this method then copy it to an implementation of the
    /// interface Garletor.FileTypeSupport.Framework.Formatting.IFormattingVisitor.
    /// </summary>
    /// <param name="item"></param>
    public void VisitTextPosition(TextPosition item)
    {
      fontStyleControl.SetTextPosition(item);
    }

    /// <summary>
    /// This is a generated method. If you want to change the behaviour of
    /// this method then copy it to an implementation of the
    /// interface Garletor.FileTypeSupport.Framework.Formatting.IFormattingVisitor.
    /// </summary>
    /// <param name="item"></param>
    public void VisitUnderline(Underline item)
    {
      fontStyleControl.SetUnderline(item);
    }

    /// <summary>
    /// This is a generated method. If you want to change the behaviour of
    /// this method then copy it to an implementation of the
    /// interface Garletor.FileTypeSupport.Framework.Formatting.IFormattingVisitor.
    /// </summary>
    public void VisitUnknownFormatting(UnknownFormatting item)
    {
    }
    #endregion

    #region Component Designer generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      // base.Dispose disposes the child controls; only the designer container is handled above.
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextFormattingControl));
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.groupBox2 = new System.Windows.Forms.GroupBox();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.groupBox4 = new System.Windows.Forms.GroupBox();
        this.sampleTextBox = new System.Windows.Forms.RichTextBox();
        this.groupBox5 = new System.Windows.Forms.GroupBox();
        this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
        this.specifyColourCheckBox = new System.Windows.Forms.CheckBox();
        this.colourButton = new System.Windows.Forms.Button();
        this.colourPanel = new System.Windows.Forms.Panel();
        this.groupBox3 = new System.Windows.Forms.GroupBox();
        this.colorDialog = new System.Windows.Forms.ColorDialog();
        this.fontSelectionControl = new Garletor.FileTypeSupport.Native.Xml.FontSelectionControl();
        this.fontStyleControl = new Garletor.FileTypeSupport.Native.Xml.FontStyleControl();
        this.fontSizeControl = new Garletor.FileTypeSupport.Native.Xml.FontSizeControl();
        this.tableLayoutPanel1.SuspendLayout();
        this.groupBox2.SuspendLayout();
        this.groupBox1.SuspendLayout();
        this.groupBox4.SuspendLayout();
        this.groupBox5.SuspendLayout();
        this.tableLayoutPanel5.SuspendLayout();
        this.groupBox3.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
        this.tableLayoutPanel1.Controls.Add(this.groupBox2, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.groupBox1, 2, 0);
        this.tableLayoutPanel1.Controls.Add(this.groupBox4, 2, 1);
        this.tableLayoutPanel1.Controls.Add(this.groupBox5, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this.groupBox3, 1, 0);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        // 
        // groupBox2
        // 
        resources.ApplyResources(this.groupBox2, "groupBox2");
        this.groupBox2.Controls.Add(this.fontSelectionControl);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.TabStop = false;
        // 
        // groupBox1
        // 
        resources.ApplyResources(this.groupBox1, "groupBox1");
        this.groupBox1.Controls.Add(this.fontStyleControl);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.TabStop = false;
        // 
        // groupBox4
        // 
        resources.ApplyResources(this.groupBox4, "groupBox4");
        this.groupBox4.Controls.Add(this.sampleTextBox);
        this.groupBox4.Name = "groupBox4";
        this.groupBox4.TabStop = false;
        // 
        // sampleTextBox
        // 
        resources.ApplyResources(this.sampleTextBox, "sampleTextBox");
        this.sampleTextBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
        this.sampleTextBox.Name = "sampleTextBox";
        this.sampleTextBox.ReadOnly = true;
        // 
        // groupBox5
        // 
        resources.ApplyResources(this.groupBox5, "groupBox5");
        this.groupBox5.Controls.Add(this.tableLayoutPanel5);
        this.groupBox5.Name = "groupBox5";
        this.groupBox5.TabStop = false;
        // 
        // tableLayoutPanel5
        // 
        resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
        this.tableLayoutPanel5.Controls.Add(this.specifyColourCheckBox, 0, 0);
        this.tableLayoutPanel5.Controls.Add(this.colourButton, 0, 1);
        this.tableLayoutPanel5.Controls.Add(this.colourPanel, 1, 1);
        this.tableLayoutPanel5.Name = "tableLayoutPanel5";
        // 
        // specifyColourCheckBox
        // 
        resources.ApplyResources(this.specifyColourCheckBox, "specifyColourCheckBox");
        this.tableLayoutPanel5.SetColumnSpan(this.specifyColourCheckBox, 2);
        this.specifyColourCheckBox.Name = "specifyColourCheckBox";
        this.specifyColourCheckBox.UseVisualStyleBackColor = true;
        this.specifyColourCheckBox.CheckedChanged += new System.EventHandler(this.specifyColourCheckBox_CheckedChanged);
        // 
        // colourButton
        // 
        resources.ApplyResources(this.colourButton, "colourButton");
        this.colourButton.Name = "colourButton";
        this.colourButton.UseVisualStyleBackColor = true;
        this.colourButton.Click += new System.EventHandler(this.colourButton_Click);
        // 
        // colourPanel
        // 
        this.colourPanel.BackColor = System.Drawing.SystemColors.ControlLight;
        this.colourPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        resources.ApplyResources(this.colourPanel, "colourPanel");
        this.colourPanel.Name = "colourPanel";
        // 
        // groupBox3
        // 
        resources.ApplyResources(this.groupBox3, "groupBox3");
        this.groupBox3.Controls.Add(this.fontSizeControl);
        this.groupBox3.MinimumSize = new System.Drawing.Size(95, 182);
        this.groupBox3.Name = "groupBox3";
        this.groupBox3.TabStop = false;
        // 
        // colorDialog
        // 
        this.colorDialog.FullOpen = true;
        // 
        // fontSelectionControl
        // 
        resources.ApplyResources(this.fontSelectionControl, "fontSelectionControl");
        this.fontSelectionControl.Name = "fontSelectionControl";
        this.fontSelectionControl.SpecifyFont = false;
        // 
        // fontStyleControl
        // 
        resources.ApplyResources(this.fontStyleControl, "fontStyleControl");
        this.fontStyleControl.Name = "fontStyleControl";
        // 
        // fontSizeControl
        // 
        resources.ApplyResources(this.fontSizeControl, "fontSizeControl");
        this.fontSizeControl.MinimumSize = new System.Drawing.Size(85, 160);
        this.fontSizeControl.Name = "fontSizeControl";
        this.fontSizeControl.SpecifyFontSize = false;
        // 
        // TextFormattingControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tableLayoutPanel1);
        this.Name = "TextFormattingControl";
        this.tableLayoutPanel1.ResumeLayout(false);
        this.groupBox2.ResumeLayout(false);
        this.groupBox2.PerformLayout();
        this.groupBox1.ResumeLayout(false);
        this.groupBox4.ResumeLayout(false);
        this.groupBox5.ResumeLayout(false);
        this.groupBox5.PerformLayout();
        this.tableLayoutPanel5.ResumeLayout(false);
        this.tableLayoutPanel5.PerformLayout();
        this.groupBox3.ResumeLayout(false);
        this.groupBox3.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion
  }
}
