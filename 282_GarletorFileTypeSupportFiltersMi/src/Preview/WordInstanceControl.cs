/*
 * Opens documents in a separate, visible Word application instead of inside the control, and shows
 * a notification panel meanwhile; when Word quits on its own, the quit handler clears Application
 * and shows a reopen panel.
 */
using System;
using System.Windows.Forms;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview
{
  public class WordInstanceControl : GenericWordPreviewControl
  {
    public void _ApplicationQuit()
    {
      Application = null;
      ShowReopenWordPreviewControl();
    }

    private void ShowReopenWordPreviewControl()
    {
      // When called off the control's thread, Invoke reruns this method on that thread before the
      // controls are touched.
      if(InvokeRequired)
      {
        Invoke(new Action(ShowReopenWordPreviewControl));
        return;
      }
      Controls.Clear();
      Controls.Add(new ReopenWordPreviewControl { Dock = DockStyle.Fill });
    }

    protected override dynamic OpenWordFile(string filePath)
    {
      if(Application == null)
      {
        Application = CreateApplication();
      }
      Application.Visible = true;
      AddApplicationEventHandler("ApplicationEvents4_Event_Quit", "_ApplicationQuit");
      Controls.Clear();
      Controls.Add(new ExternalWordNotificationControl { Dock = DockStyle.Fill });
      return Application.Documents.Open(filePath, Visible: true);
    }

    protected override void CloseApplication()
    {
      if(Application == null)
      {
        return;
      }
      try
      {
        // The handler is unhooked first, so this deliberate quit does not run _ApplicationQuit.
        RemoveApplicationEventHandler("ApplicationEvents4_Event_Quit", "_ApplicationQuit");
        Application.Quit(SaveChanges: 0);
      }
      catch
      {
      }
      Application = null;
    }
  }
}
