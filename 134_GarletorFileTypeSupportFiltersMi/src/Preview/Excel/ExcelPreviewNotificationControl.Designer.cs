using System;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel
{
  public class ExcelPreviewNotificationControl : UserControl
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    public ExcelPreviewNotificationControl()
    {
    }

    public void ShowReopenExcelPreviewControl()
    {
      if (InvokeRequired)
      {
        Invoke(new Action(ShowReopenExcelPreviewControl));
        return;
      }

      SetActiveControl(new ReopenExcelPreviewControl());
    }

    public void ShowExternalExcelNotificationControl()
    {
      if (InvokeRequired)
      {
        Invoke(new Action(ShowExternalExcelNotificationControl));
        return;
      }

      SetActiveControl(new ExternalExcelNotificationControl());
    }

    public void ShowPreviewErrorControl(Exception previewException)
    {
      if (InvokeRequired)
      {
        Invoke(new Action(() => ShowPreviewErrorControl(previewException)));
        return;
      }

      SetActiveControl(new PreviewErrorControl(previewException));
    }

    private void SetActiveControl(Control control)
    {
      Controls.Clear();
      Controls.Add(control);
    }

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
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = AutoScaleMode.Font;
    }

    #endregion
  }
}
