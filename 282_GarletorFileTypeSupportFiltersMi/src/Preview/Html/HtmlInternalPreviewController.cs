/*
 * Wraps the HTML preview control as a single-file preview, translating between the host's segment
 * references and the control. NavigateToSegment records the file id and scrolls the control.
 * Clicks reported by the control come back through WindowSelectionChanged and are raised again as
 * SegmentSelected carrying that file id. Refresh reloads the generated HTML file, whose path is
 * the stored preview file path with ".html" appended.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Html
{
  public class HtmlInternalPreviewController : ISingleFilePreviewControl
  {
    private readonly HtmlInternalPreviewControl _control;
    private bool _disposed;
    private Framework.NativeApi.FileId _fileId;
    private bool _isFileOpen;
    private Color _preferredHighlightColor = Color.Yellow;
    private Framework.TempFileManager _previewFile;

    #region Construct/Destruct

    public HtmlInternalPreviewController()
    {
      _control = new HtmlInternalPreviewControl();
    }

    ~HtmlInternalPreviewController()
    {
      Dispose(false);
    }

    #endregion

    #region IAbstractPreviewController

    /// <summary>
    /// Get the file associated with this preview.
    /// </summary>
    public Framework.TempFileManager PreviewFile
    {
      // Each get builds a new TempFileManager over the stored path with ".html" appended, so a
      // stored path ending in "doc" yields "doc.html"; the setter keeps the base file.
      get { return (new Framework.TempFileManager(_previewFile.FilePath + ".html")); }
      set { _previewFile = value; }
    }

    //Id Added to support refreshing
    public Framework.TempFileManager TargetFilePath
    {
      // Uses the same backing field as PreviewFile, so setting either one changes both.
      get { return new Framework.TempFileManager(_previewFile.FilePath + ".html"); }
      set { _previewFile = value; }
    }

    /// <summary>
    /// The preferred highlight color
    /// </summary>
    public Color PreferredHighlightColor
    {
      get { return _preferredHighlightColor; }
      set
      {
        _preferredHighlightColor = value;
        // Forwarded so the control's HighlightColor reflects the new color.
        _control.SetBestMatchingHighlightValue(value);
      }
    }

    public void Refresh()
    {
      //force unhook before we open the file again to avoid a duplicate event handler
      if (_isFileOpen)
      {
        // Without removing it first, each reload would add another subscription and
        // SegmentSelected would fire once per earlier Refresh.
        _control.WindowSelectionChanged -= _Control_WindowSelectionChanged;
      }
      _control.OpenTarget(PreviewFile.FilePath);
      _control.WindowSelectionChanged += _Control_WindowSelectionChanged;
      _isFileOpen = true;
    }

    public Control Control
    {
      get { return _control; }
    }

    private void _Control_WindowSelectionChanged(IInteractivePreviewComponent component)
    {
      var selected = _control.GetSelectedSegment();
      // The control's reference carries a default FileId, so the id saved by the last
      // NavigateToSegment is put in its place.
      var newRef = new SegmentReference(_fileId, selected.ParagraphUnitId, selected.SegmentId);
      OnSegmentSelected(this, new SegmentSelectedEventArgs(this, newRef));
    }

    #endregion

    #region INavigablePreview

    public event EventHandler<SegmentSelectedEventArgs> SegmentSelected
      ;

    protected virtual void OnSegmentSelected(object sender, SegmentSelectedEventArgs args)
    {
      if (SegmentSelected != null)
      {
        SegmentSelected(sender, args);
      }
    }

    public void NavigateToSegment(SegmentReference segment)
    {
      // Kept for _Control_WindowSelectionChanged, which attaches it to selections coming from the
      // browser.
      _fileId = segment.FileId;
      _control.ScrollToSegment(segment);
    }

    #endregion

    #region IPreviewUpdatedViaRefresh Members

    public void BeforeFileRefresh()
    {
    }

    //Refresh the file after the job is complete
    public void AfterFileRefresh()
    {
      Refresh();
      ((HtmlInternalPreviewControl)Control).JumpToActiveElement();
    }

    #endregion

    #region IDisposable

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
      if (_disposed)
      {
        return;
      }
      if (disposing)
      {
        // Runs only on an explicit Dispose; the finalizer passes false and skips it.
        PreviewFile.Dispose();
      }
      _disposed = true;
    }

    #endregion
  }
}
