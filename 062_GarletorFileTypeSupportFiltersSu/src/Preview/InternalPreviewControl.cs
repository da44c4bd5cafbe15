/*
 * Hosts a WebBrowser that shows the HTML preview and keeps the highlighted segment in step with
 * the host in both directions. The host calls ScrollToSegment, which builds element names from the
 * paragraph unit id and segment id, scrolls to the jump anchor and calls a page script to
 * highlight the span. The page calls SelectSegment through ObjectForScripting, which stores the
 * element id and raises WindowSelectionChanged; GetSelectedSegment then turns that id back into a
 * SegmentReference. After a reload, a timer polls every 500 ms until the document is complete and
 * then reapplies the last scroll and highlight.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Preview
{
	[ComVisible(true)]
	[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	public class InternalPreviewControl : UserControl
	{
		public event PreviewControlHandler WindowSelectionChanged;
		/// <summary>
		/// Holds the span id last highlighted, so it can be reapplied after the document reloads.
		/// </summary>
		public string SelectedSegmentId { get; private set; } = string.Empty;

		private const string SetActiveHighlightScriptName = "garletor_setActiveHighlight";
		/// <summary>
		/// Pixels added to the body's ScrollTop after an element is scrolled into view.
		/// </summary>
		private const int UnitsToScrollForScrollAdjustment = 120;
		/// <summary>
		/// When ScrollTop is below this value, no extra scroll is applied.
		/// </summary>
		private const int MinimumDistanceFromTopForScrollAdjustment = 5;

		private string _activeElementName = string.Empty;
		private string _selectedElementId = string.Empty;
		private bool _segmentSelectedFromBrowser;
		private readonly Timer _timer;

		private System.ComponentModel.IContainer components;
		private WebBrowser webBrowserControl;

		public InternalPreviewControl()
		{
			InitializeComponent();
			webBrowserControl.AllowWebBrowserDrop = false;
			webBrowserControl.IsWebBrowserContextMenuEnabled = false;
			webBrowserControl.WebBrowserShortcutsEnabled = false;
			webBrowserControl.ScriptErrorsSuppressed = true;
			webBrowserControl.AllowNavigation = false;
			// Lets page script call public members such as SelectSegment; WebBrowser requires the
			// class to be ComVisible for this.
			webBrowserControl.ObjectForScripting = this;
			webBrowserControl.DocumentCompleted += webBrowserControl_DocumentCompleted;
			_timer = new Timer();
			// A WinForms timer ticks on the UI thread; it keeps ticking until
			// ScrollAndJumpToActiveElement finds the document ready and stops it.
			_timer.Tick += (_, __) => { ScrollAndJumpToActiveElement(); };
			_timer.Interval = 500;
		}

		public void OpenTarget(string fileName)
		{
			if (InvokeRequired)
			{
				// WebBrowser must be used from the thread that created it, so calls from other
				// threads are marshalled there first.
				Invoke(new Action<string>(OpenTarget), fileName);
				return;
			}
			webBrowserControl.Navigate(fileName);
			webBrowserControl.Refresh();
		}

		public void RefreshBrowser()
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(RefreshBrowser));
				return;
			}
			// Does not reload anything; it only starts polling so that scroll and highlight are
			// reapplied once the reloaded page is complete.
			_timer.Start();
		}

		public void Close()
		{
		}

		public void SelectSegment(string selectedElementId)
		{
			_selectedElementId = selectedElementId;
			// Marks the selection as coming from the page, so the next ScrollToSegment highlights
			// the segment without scrolling the view the user just clicked in.
			_segmentSelectedFromBrowser = true;
			FireWindowSelectionChanged();
		}

		public SegmentReference GetSelectedSegment(FileId fileId)
		{
			if (!string.IsNullOrEmpty(_selectedElementId))
			{
				// Splits at the first underscore: "12_3" gives paragraph unit "12" and segment
				// "3", and "a_b_c" gives "a" and "b_c". The id must contain an underscore, or
				// Substring throws.
				var paragraphUnitId = _selectedElementId.Substring(0, _selectedElementId.IndexOf('_'));
				var segmentId = _selectedElementId.Substring(_selectedElementId.IndexOf('_') + 1);
				return new SegmentReference(fileId, new ParagraphUnitId(paragraphUnitId), new SegmentId(segmentId));
			}
			return null;
		}

		public void ScrollToSegment(SegmentReference segment)
		{
			if (InvokeRequired)
			{
				Invoke(new Action<SegmentReference>(ScrollToSegment), segment);
				return;
			}
			// For paragraph unit "p1" and segment "4", this gives "garletor_jump_p1_4" (the anchor
			// looked up by name) and "garletor_span_p1_4" (the span passed to the highlight
			// script).
			var activeElementName = "garletor_jump_" + segment.ParagraphUnitId.Id + "_" + segment.SegmentId.Id;
			var activeSegmentId = "garletor_span_" + segment.ParagraphUnitId.Id + "_" + segment.SegmentId.Id;
			if (!_segmentSelectedFromBrowser)
			{
				ScrollToElement(activeElementName);
			}
			// Does nothing before a document exists; the ids stored below let DocumentCompleted
			// and the timer apply the highlight later.
			webBrowserControl.Document?.InvokeScript(SetActiveHighlightScriptName, new object[] { activeSegmentId });
			SelectedSegmentId = activeSegmentId;
			_activeElementName = activeElementName;
			// The flag suppresses scrolling for one call only, so later host-driven navigation
			// scrolls again.
			if (_segmentSelectedFromBrowser)
			{
				_segmentSelectedFromBrowser = false;
			}
		}

		protected void FireWindowSelectionChanged()
		{
			WindowSelectionChanged?.Invoke(null);
		}

		private void ScrollAndJumpToActiveElement()
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(ScrollAndJumpToActiveElement));
				return;
			}

			// While the page is still loading, the timer keeps running and this check repeats on
			// the next tick.
			if (webBrowserControl.ReadyState != WebBrowserReadyState.Complete)
			{
				return;
			}
			_timer.Stop();
			ScrollToElement(_activeElementName);
			webBrowserControl.Document?.InvokeScript(SetActiveHighlightScriptName, new object[] { SelectedSegmentId });
		}

		private void ScrollToElement(string activeElementName)
		{
			if (webBrowserControl.Document == null)
			{
				return;
			}

			// Only the first element with this name is used.
			var elements = webBrowserControl.Document.All.GetElementsByName(activeElementName);
			if (elements.Count > 0)
			{
				var element = elements[0];
				// ScrollIntoView(false) aligns the element with the bottom of the view; the
				// adjustment then scrolls further down so it sits higher than the bottom edge.
				element.ScrollIntoView(false);
				AdjustActiveElementScroll();
			}
		}

		private void webBrowserControl_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			ScrollToElement(_activeElementName);
			webBrowserControl.Document?.InvokeScript(SetActiveHighlightScriptName, new object[] { SelectedSegmentId });
		}

		private void AdjustActiveElementScroll()
		{
			var document = webBrowserControl.Document;
			if (document?.Body == null)
			{
				return;
			}

			// Always resets horizontal scrolling to the left edge.
			document.Body.ScrollLeft = 0;
			// For example, a ScrollTop of 3 leaves the view as it is, while a ScrollTop of 200
			// scrolls to 320.
			if (document.Window == null || document.Body.ScrollTop < MinimumDistanceFromTopForScrollAdjustment)
			{
				return;
			}

			var point = new Point(0, document.Body.ScrollTop + UnitsToScrollForScrollAdjustment);
			document.Window.ScrollTo(point);
		}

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
			webBrowserControl = new WebBrowser();
			SuspendLayout();
			webBrowserControl.Dock = DockStyle.Fill;
			webBrowserControl.Location = new Point(0, 0);
			webBrowserControl.MinimumSize = new Size(20, 20);
			webBrowserControl.Name = "webBrowserControl";
			webBrowserControl.Size = new Size(150, 150);
			webBrowserControl.TabIndex = 0;
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(webBrowserControl);
			Name = "InternalPreviewControl";
			ResumeLayout(false);
		}
	}
}
