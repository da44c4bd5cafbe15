/*
 * Links a WebView2 subtitle preview to the editor's segment model. SubtitlesSegmentAnnotator wraps
 * each BCM segment in a start marker that carries its id and an end marker. BcmSegmentIdExtractor
 * later strips those markers from the first and last text items of a bilingual segment and returns
 * the id; BilingualSegmentIdExtractor instead joins the paragraph unit id and segment id.
 * SubtitlesVideoPreviewController opens a copy of the preview file in SubtitlesVideoPreviewControl
 * and raises SegmentSelected when the page's selection changes. After a refresh it pushes the
 * textual-view content into the page through a script call.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi;
using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi.WebView;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HtmlAgilityPack;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;
using Newtonsoft.Json;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Preview
{
    internal class BilingualSegmentIdExtractor : ISegmentIdExtractor
    {
        private const string IdCombinationFormat = "{0}DELIMITER{1}";

        public string ExtractSegmentId(string paragraphUnitId, Framework.BilingualApi.ISegment segment)
        {
            // For example, paragraph unit "pu1" and segment id "3" give "pu1DELIMITER3";
            // InvariantCulture keeps the result independent of locale.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, IdCombinationFormat, paragraphUnitId, segment.Properties.Id.Id);
        }
    }

    internal class BcmSegmentIdExtractor : ISegmentIdExtractor
    {
        public string ExtractSegmentId(string paragraphUnitId, Framework.BilingualApi.ISegment segment)
        {
            var startAnnotation = segment.FirstOrDefault() as Framework.BilingualApi.IText;
            var endAnnotation = segment.LastOrDefault() as Framework.BilingualApi.IText;
            // A null result means the segment is empty or does not begin and end with plain text.
            if (startAnnotation == null || endAnnotation == null)
            {
                return null;
            }
            string value;
            string remaining;
            // The segment is edited in place. When one text item holds both markers, start and end
            // refer to the same object, so the end search runs on text already trimmed of the
            // start marker.
            if (SubtitlesSegmentAnnotator.TryExtractStartAnnotation(startAnnotation.Properties.Text, out value, out remaining))
            {
                if (string.IsNullOrEmpty(remaining))
                {
                    // A text item that held nothing but the marker is removed instead of being
                    // left empty.
                    startAnnotation.RemoveFromParent();
                }
                else
                {
                    startAnnotation.Properties.Text = remaining;
                }
            }
            else
            {
                return null;
            }

            if (SubtitlesSegmentAnnotator.TryExtractEndAnnotation(endAnnotation.Properties.Text, out remaining))
            {
                if (string.IsNullOrEmpty(remaining))
                {
                    endAnnotation.RemoveFromParent();
                }
                else
                {
                    endAnnotation.Properties.Text = remaining;
                }
            }
            else
            {
                return null;
            }


            return value;
        }
    }

    internal class SubtitlesSegmentAnnotator : Filters.PreviewCommon.ImplementationHelpers.Annotation.AbstractBcmSegmentAnnotator
    {
        private const string StartAnnotationPrefix = "SDLSDLSDL_";
        private const string StartAnnotationSuffix = "_SEGMENTSTART";
        private const string EndAnnotation = "SDLSDLSDLSEGMENTEND";

        protected override void AnnotateSegment(Garletor.Core.Bcm.BcmModel.Segment segment, string segmentId)
        {
            // With id "7" and a first text "Hi", the text becomes "SDLSDLSDL_7_SEGMENTSTARTHi"; if
            // the first item is not text, a marker-only text item is inserted at index 0.
            if (segment.Count >= 1 && segment[0] is Garletor.Core.Bcm.BcmModel.TextMarkup tm)
            {
                tm.Text = StartAnnotationPrefix + segmentId + StartAnnotationSuffix + tm.Text;
            }
            else
            {
                segment.Insert(
                    0,
                    new Garletor.Core.Bcm.BcmModel.TextMarkup
                    {
                        Text = StartAnnotationPrefix + segmentId + StartAnnotationSuffix,
                        Parent = segment
                    });
            }

            // The start step ensures index 0 is text, so a one-item segment gets both markers in
            // the same text, e.g. "SDLSDLSDL_7_SEGMENTSTARTHiSDLSDLSDLSEGMENTEND"; the else branch
            // runs only when the last item is not text.
            if (segment.Count >= 1 && segment[segment.Count - 1] is Garletor.Core.Bcm.BcmModel.TextMarkup endTextMarkup)
            {
                endTextMarkup.Text += EndAnnotation;
            }
            else
            {
                segment.Add(
                    new Garletor.Core.Bcm.BcmModel.TextMarkup
                    {
                        Text = EndAnnotation
                    });
            }
        }

        public static bool TryExtractStartAnnotation(string input, out string value, out string remaining)
        {
            var startAnnotationPrefixIndex = input.IndexOf(StartAnnotationPrefix, System.StringComparison.InvariantCulture);
            var startAnnotationSuffixIndex = input.IndexOf(StartAnnotationSuffix, System.StringComparison.InvariantCulture);

            // Only the first occurrence of each marker counts, and the prefix must come before the
            // suffix. Text before the prefix is dropped, so "SDLSDLSDL_7_SEGMENTSTARTHi" yields
            // value "7" and remaining "Hi".
            if (startAnnotationPrefixIndex == -1 || startAnnotationSuffixIndex == -1 || startAnnotationPrefixIndex >= startAnnotationSuffixIndex)
            {
                value = null;
                remaining = null;
                return false;
            }
            remaining = input.Substring(startAnnotationSuffixIndex + StartAnnotationSuffix.Length);
            var valueStart = startAnnotationPrefixIndex + StartAnnotationPrefix.Length;
            value = input.Substring(valueStart, startAnnotationSuffixIndex - valueStart);
            return true;
        }

        public static bool TryExtractEndAnnotation(string input, out string remaining)
        {
            const string endAnnotationSearchPattern = EndAnnotation;

            var startAnnotationSuffixIndex = input.IndexOf(endAnnotationSearchPattern, System.StringComparison.InvariantCulture);
            if (startAnnotationSuffixIndex != -1)
            {
                // Text after the marker is dropped, so "HiSDLSDLSDLSEGMENTEND" yields "Hi".
                remaining = input.Substring(0, startAnnotationSuffixIndex);
                return true;
            }
            remaining = null;
            return false;
        }
    }

    public sealed class SubtitlesVideoPreviewController : ISingleFilePreviewControl
    {
        private readonly SubtitlesVideoPreviewControl _control;
        private FileId _fileId;

        public Color PreferredHighlightColor { get; set; }

        public Control Control => _control;
        public TempFileManager PreviewFile { get; set; }

        /// <summary>
        /// An alias for PreviewFile; setting either one changes both.
        /// </summary>
        public TempFileManager TargetFilePath
        {
            get => PreviewFile;
            set => PreviewFile = value;
        }

        public SubtitlesVideoPreviewController()
        {
            _control = new SubtitlesVideoPreviewControl();
        }

        /// <summary>
        /// Dispose(false) only marks the instance disposed, because managed members are not touched
        /// during finalization.
        /// </summary>
        ~SubtitlesVideoPreviewController() => Dispose(false);

        private bool _isFileOpen;
        private bool _disposed;

        public void BeforeFileRefresh()
        {

        }

        public void Refresh()
        {
            // The handler is detached before it is attached again, so repeated refreshes do not
            // subscribe it more than once.
            if (_isFileOpen)
            {
                _control.SelectedSegmentChanged -= ControlSelectedSegmentChanged;
            }
            // The control loads the copy, not PreviewFile.FilePath itself.
            string fileToOpen = ConvertFileToHtml(PreviewFile.FilePath);
            _control.OpenTarget(fileToOpen);
            _isFileOpen = true;
            _control.SelectedSegmentChanged += ControlSelectedSegmentChanged;
        }

        public void AfterFileRefresh()
        {
            var htmlDoc = new HtmlDocument();
            // This reads the original preview file, not the ".out.html" copy; a file without a
            // body-level textual-view div leaves the page unchanged.
            htmlDoc.Load(PreviewFile.FilePath);
            var root = htmlDoc.DocumentNode.SelectSingleNode("html/body/div[@id='textual-view']");

            if (root == null) return;
            
            _control.UpdateAllSubtitles(root.InnerHtml);
        }

        public event EventHandler<SegmentSelectedEventArgs> SegmentSelected;

        public void NavigateToSegment(SegmentReference segment)
        {
            // ControlSelectedSegmentChanged uses the stored file id; before the first navigation
            // it is the default FileId.
            _fileId = segment.FileId;
            _control.NavigateToSegment(segment);
        }

        private void ControlSelectedSegmentChanged(string paragraphUnitId, string segmentId)
        {
            var segmentReference = new SegmentReference(_fileId, new ParagraphUnitId(paragraphUnitId),
                new SegmentId(segmentId));
            SegmentSelected?.Invoke(this, new SegmentSelectedEventArgs(this, segmentReference));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            // The temp file manager and the control are released only on an explicit Dispose.
            if (disposing)
            {
                PreviewFile.Dispose();
                Control.Dispose();
            }

            _disposed = true;
        }

        private string ConvertFileToHtml(string filePath)
        {
            // For example, "preview.html" becomes "preview.html.out.html", and an earlier copy is
            // overwritten.
            var fileToOpenWith = filePath + ".out.html";
            File.Copy(filePath, fileToOpenWith, true);

            return fileToOpenWith;
        }
    }

    internal class SubtitlesVideoPreviewControl : WebView2InternalPreviewControl
    {
        /// <summary>
        /// Handles message types sent from the page script; any other type is ignored.
        /// </summary>
        protected override void HandleCustomMessage(string type, JObject message)
        {
            switch (type)
            {
                case "showVideoNotSupportedMessage":
                    ShowNotification(StringResources.VideoFileCanNotBeOpened);
                    break;
                case "clearVideoNotSupportedMessage":
                    HideNotification();
                    break;
            }
        }

        public void UpdateAllSubtitles(string htmlContent)
        {
            // Calls from a non-UI thread are re-posted through Invoke, so the script always runs
            // on the control's thread.
            if (InvokeRequired)
            {
                Invoke(new Action<string>(UpdateAllSubtitles), htmlContent);
            }
            else
            {
                // JsonConvert turns the HTML into a quoted, escaped JavaScript string literal, so
                // quotes and newlines in the content cannot break the call.
                ExecuteScript($"replaceAllSubtitles({JsonConvert.SerializeObject(htmlContent)})");
            }
        }
    }
}
