/*
 * Hosts an embedded browser that shows an HTML preview and ties it to segments through element
 * names and page script. OpenTarget loads a file; ScrollToSegment then scrolls to the segment's
 * jump anchor and calls the page's garletor_setActiveHighlight function on its span, remembering
 * both ids so DocumentCompleted can reapply them after each reload. Because the control is the
 * browser's scripting object, page script can call SelectSegment, which raises
 * WindowSelectionChanged so the controller can read the choice back through GetSelectedSegment.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Debug = System.Diagnostics.Debug;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Html
{
  [System.Runtime.InteropServices.ComVisible(true)]
  [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
  public partial class HtmlInternalPreviewControl : UserControl
  {
    /// <summary>
    /// Separates the paragraph unit id from the segment id in combined ids; GetSelectedSegment
    /// splits on its first occurrence.
    /// </summary>
    private const char Underscore = '_';
    private const string GarletorJump = "garletor_jump_";
    private const string GarletorSpan = "garletor_span_";
    private string _paragraphUnitSegmentId;
    /// <summary>
    /// When true, the next ScrollToSegment highlights without scrolling and then clears the flag.
    /// </summary>
    private bool _segmentSelectedFromBrowser;
    private Color _bestMatchingColor = Color.Aquamarine;
    private string _activeSegmentId, _activeJumpId;

    public HtmlInternalPreviewControl()
    {
      InitializeComponent();
      // Limits the browser to a view: no drag-and-drop, context menu, browser shortcuts or script
      // error dialogs.
      _webBrowser.AllowWebBrowserDrop = false;
      _webBrowser.IsWebBrowserContextMenuEnabled = false;
      _webBrowser.WebBrowserShortcutsEnabled = false;
      _webBrowser.ScriptErrorsSuppressed = true;
      _webBrowser.AllowNavigation = false;
      // Makes this ComVisible control the page's window.external, so its public members such as
      // SelectSegment and HighlightColor are callable from script.
      _webBrowser.ObjectForScripting = this;
      _webBrowser.DocumentCompleted += _webBrowser_DocumentCompleted;
    }

    void _webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
    {
      // A newly loaded document has lost the earlier scroll position and highlight, so both are
      // reapplied from the ids saved by the last ScrollToSegment.
      ScrollToElement(_activeJumpId);
      if (_webBrowser.Document != null)
      {
        _webBrowser.Document.InvokeScript("garletor_setActiveHighlight", new object[] { _activeSegmentId });
      }
    }

    public void OpenTarget(string fileName)
    {
      // The browser must be driven from the UI thread that owns it, so calls from other threads
      // are re-dispatched through Invoke and the original call returns.
      if (InvokeRequired)
      {
        Invoke(new Action<string>(OpenTarget), new object[] { fileName });
        return;
      }
      _webBrowser.Navigate(fileName);
      _webBrowser.Refresh();
    }

    private void ScrollToElement(string elementName)
    {
      if (_webBrowser.Document == null)
      {
        return;
      }
      // Anchors are looked up by their name attribute; only the first match is scrolled, aligned
      // to the top.
      var elements = _webBrowser.Document.All.GetElementsByName(elementName);
      if (elements.Count <= 0)
      {
        return;
      }
      elements[0].ScrollIntoView(true);
    }

    public void ScrollToSegment(SegmentReference segment)
    {
      if (InvokeRequired)
      {
        Invoke(new Action<SegmentReference>(ScrollToSegment), new object[] { segment });
        return;
      }
      // Paragraph unit id and segment id are joined with an underscore. For example, "p1" and "3"
      // give "garletor_jump_p1_3" and "garletor_span_p1_3".
      var paragraphUnitSegmentId = segment.ParagraphUnitId.Id + Underscore + segment.SegmentId.Id;
      var jumpId = GarletorJump + paragraphUnitSegmentId;
      var spanId = GarletorSpan + paragraphUnitSegmentId;
      if (!_segmentSelectedFromBrowser)
      {
        ScrollToElement(jumpId);
      }
      if (_webBrowser.Document != null)
      {
        _webBrowser.Document.InvokeScript("garletor_setActiveHighlight", new object[] { spanId });
      }
      // Saved so DocumentCompleted can restore them and SelectedSegmentId can report the span id.
      _activeSegmentId = spanId;
      _activeJumpId = jumpId;
      //reset the segment selection state...
      if (_segmentSelectedFromBrowser)
      {
        _segmentSelectedFromBrowser = false; 
      }
    }

      internal SegmentReference GetSelectedSegment()
        {
            if (!String.IsNullOrEmpty(_paragraphUnitSegmentId))
            {
                // Splits at the first underscore: "p1_3" gives paragraph unit "p1" and segment
                // "3". The FileId is left default and is filled in by the controller.
                int indexOf = _paragraphUnitSegmentId.IndexOf(Underscore);
                var paragrpahUnitIdString = _paragraphUnitSegmentId.Substring(0, indexOf);
                var length = _paragraphUnitSegmentId.Length - indexOf - 1;
                var segmentIdString = _paragraphUnitSegmentId.Substring(indexOf + 1, length);
                return new SegmentReference(default(Framework.NativeApi.FileId), new Framework.NativeApi.ParagraphUnitId(paragrpahUnitIdString), new Framework.NativeApi.SegmentId(segmentIdString));
            }
            return null;
        }
    
    public void SetBestMatchingHighlightValue(Color color)
    {
      _bestMatchingColor = color;
    }

    public void JumpToActiveElement()
    {
      if (InvokeRequired)
      {
        Invoke(new MethodInvoker(JumpToActiveElement));
      }
    }

    public string HighlightColor
    {
      get
      {
        // Formats the color as a hex string; the default Aquamarine (127, 255, 212) gives
        // "#7FFFD4".
        var r = _bestMatchingColor.R;
        var g = _bestMatchingColor.G;
        var b = _bestMatchingColor.B;
        var r1 = string.Format("{0:X2}", r);
        var g1 = string.Format("{0:X2}", g);
        var b1 = string.Format("{0:X2}", b);
        return "#" + r1 + g1 + b1;
      }
    }

    public string SelectedSegmentId
    {
      get { return _activeSegmentId; }
    }

    /// <summary>
    /// Stores the combined id reported by page script and notifies listeners, which then read it
    /// back through GetSelectedSegment.
    /// </summary>
    public void SelectSegment(string paragraphUnitSegmentId)
    {
      _paragraphUnitSegmentId = paragraphUnitSegmentId;
      _segmentSelectedFromBrowser = false;
      FireWindowSlelectionChanged();
    }

    public event PreviewControlHandler WindowSelectionChanged;

    private void FireWindowSlelectionChanged()
    {
      if (WindowSelectionChanged != null)
      {
        // Passes null as the component; the controller's handler does not use the argument.
        WindowSelectionChanged(null);
      }
    }
  }
}
