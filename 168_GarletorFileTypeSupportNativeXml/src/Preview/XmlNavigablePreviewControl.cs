using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Native.Xml.Preview
{
	/// <summary>
	/// Arbitrary XML file preview control.
	/// </summary>
	[ComVisible(true)]
	[PermissionSet(SecurityAction.Demand, Name="FullTrust")]
	public class XmlNavigablePreviewControl : UserControl 
	{
		#region Private Variables

		private string _activeSegId = string.Empty;
		private string _activeJumpId = string.Empty;
		private string _puSegId;
		private Color _bestMatchingColor = Color.Aquamarine;
		private bool _segmentSelectedFromBrowser;

		#endregion

		private System.Windows.Forms.WebBrowser _webBrowser;
		private System.Windows.Forms.Timer _timer;
		private System.ComponentModel.IContainer components;

		#region Constructors

		/// <summary>
		/// Public constructor.
		/// </summary>
		public XmlNavigablePreviewControl()
		{
			//This is required for Windows form designer support
			this.InitializeComponent();

			_webBrowser.AllowWebBrowserDrop = false;
			_webBrowser.IsWebBrowserContextMenuEnabled = false;
			_webBrowser.ScriptErrorsSuppressed = true;
			_webBrowser.WebBrowserShortcutsEnabled = true;
			_webBrowser.AllowNavigation = false;

			// The object must stay ComVisible so script in the page can call its public members,
			// including SelectSegment and HighlightColor.
			_webBrowser.ObjectForScripting = this;

			_webBrowser.DocumentCompleted
				+= new WebBrowserDocumentCompletedEventHandler(_webBrowser_DocumentCompleted);

			// Ticks run on the UI thread; every 500 ms the tick checks whether the page has
			// finished loading, and the timer stops once it has.
			_timer = new System.Windows.Forms.Timer();
			_timer.Tick += new EventHandler(_timer_Tick);
			_timer.Interval = 500;
		}

		/// <summary>
		/// After a reload, restores the position and highlight stored by the last ScrollToSegment.
		/// </summary>
		void _webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			//We scroll immediately to the proper place; 
			//we must not re-highlight the active segment (do *not* call ScrollToSegment)
			ScrollToElement(_activeJumpId);

			//Set the segment highlight
			_webBrowser.Document.InvokeScript("garletor_setActiveHighlight", new string[] { _activeSegId });
		}

		#endregion

		#region Public Properties

		public string SelectedSegmentId
		{
			get
			{
				return _activeSegId;
			}
		}

		public string HighlightColor
		{
			get
			{
				// Alpha is dropped, so the result is always "#RRGGBB"; Aquamarine (127, 255, 212)
				// gives "#7FFFD4".
				byte r = _bestMatchingColor.R;
				byte g = _bestMatchingColor.G;
				byte b = _bestMatchingColor.B;

				string red	= String.Format("{0:X2}", r);
				string green	= String.Format("{0:X2}", g);
				string blue	= String.Format("{0:X2}", b);

				return "#" + red + green + blue;
			}
		}

		#endregion

		#region Public Methods

		public SegmentReference GetSelectedSegment()
		{
			// The id has the form "<pu>_<seg>" and is split at the first underscore, so "12_3_a"
			// gives pu "12" and segment "3_a". Without an underscore, Substring throws
			// ArgumentOutOfRangeException.
			if ((_puSegId != null) && (_puSegId != string.Empty))
			{
				string puIdString = _puSegId.Substring(0, _puSegId.IndexOf('_'));
				
				string segIdString = _puSegId.Substring(_puSegId.IndexOf('_') + 1, 
					_puSegId.Length - _puSegId.IndexOf('_') - 1);

				// The file id is left empty here; the controller supplies it.
				return new SegmentReference(
					new FileTypeSupport.Framework.NativeApi.FileId(), 	
					new FileTypeSupport.Framework.NativeApi.ParagraphUnitId(puIdString),
					new FileTypeSupport.Framework.NativeApi.SegmentId(segIdString));
			}

			return null;
		}

		/// <summary>
		/// Opens a file to preview.
		/// </summary>
		/// <param name="fileName">The path to the file.</param>
		public void OpenTarget(string fileName)
		{
			// Called from other threads, so the work is marshalled to the UI thread.
			if (this.InvokeRequired)
			{
				this.Invoke(new System.Action<string>(OpenTarget), new object[] { fileName});

				return;
			}

			_webBrowser.Navigate(fileName);
			_webBrowser.Refresh();
		}

		/// <summary>
		/// Given the segment identifiers, highlights the segment in the browser.
		/// </summary>
		/// <param name="segment">The segment reference that identifies the segment.</param>
		public void ScrollToSegment(SegmentReference segment)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new System.Action<SegmentReference>(ScrollToSegment), new object[] { segment });

				return;
			}

			const string ml = "garletor_jump_";
			const string spanPrefix = "garletor_span_";
			
			// These ids must match the element names in the preview page, e.g.
			// "garletor_jump_12_3" and "garletor_span_12_3".
			string puSegId = segment.ParagraphUnitId.Id + "_" + segment.SegmentId.Id;
			string senId = ml + puSegId;
			string spanId = spanPrefix + puSegId;

			//Scroll to the element, but only if the segment wasn't selected
			//from the browser. Otherwise, the browser may behave odd by itself
			//when selecting a segment, since it doesn't know of its internal
			//structure...we shouldn't interfere with its scrolling capabilities.
			if (!_segmentSelectedFromBrowser)
			{
				ScrollToElement(senId);
			}

			//Set the segment highlight
			if (_webBrowser.Document != null)
			{
				_webBrowser.Document.InvokeScript("garletor_setActiveHighlight", new string[] { spanId });
			}
			_activeSegId = spanId;
			_activeJumpId = senId;
			
			//Reset this flag.
			if (_segmentSelectedFromBrowser)
			{
				_segmentSelectedFromBrowser = false;
			}
		}
		
		public void Close()
		{
		}
		
		#endregion

		public void SetBestMatchingHighlightColor(Color clr)
		{
			_bestMatchingColor = clr;
		}		

		/// <summary>
		/// Called from Javascript when an editable element in the preview is clicked.
		/// </summary>
		public void SelectSegment(string puSegId)
		{
			_puSegId = puSegId;
			// Set before raising the event so that the ScrollToSegment coming back from the editor
			// leaves the browser's scroll position alone.
			_segmentSelectedFromBrowser = true;

			FireWindowSelectionChanged();
		}

		protected void FireWindowSelectionChanged()
		{
			if (WindowSelectionChanged != null)
			{
				WindowSelectionChanged(null);
			}
		}

		/// <summary>
		/// Occurs when a segment is selected in the preview.
		/// </summary>
		public event PreviewControlHandler WindowSelectionChanged;

		/// <summary>
		/// Jump to active element. We need this so we can invoke scroll to a segment
		/// from outside
		/// </summary>
		public void JumpToActiveElement()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(JumpToActiveElement));
				return;
			}

			// Scrolling is deferred to the timer so that it waits until the document has finished
			// loading.
			_timer.Start();
		}

		private void ScrollAndJumpToActiveElement()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(ScrollAndJumpToActiveElement));
				return;
			}

			if (_webBrowser.ReadyState != WebBrowserReadyState.Complete)
				return;

			_timer.Stop();
			ScrollToElement(_activeJumpId);
			_webBrowser.Document.InvokeScript("garletor_setActiveHighlight", new string[] { _activeSegId });
		}

		void _timer_Tick(object sender, EventArgs e)
		{
			ScrollAndJumpToActiveElement();
		}

		#region Scrolling

		private void ScrollToElement(string elemName)
		{
			HtmlDocument htmlDoc = _webBrowser.Document;

			if (htmlDoc != null)
			{
				// Only the first element with this name is used.
				HtmlElementCollection coll = htmlDoc.All.GetElementsByName(elemName);

				if ((coll != null) && (coll.Count > 0))
				{
					HtmlElement el = coll[0];
					// Aligns the element with the bottom edge; scrolling 120 pixels further then
					// leaves it 120 pixels above the bottom.
					el.ScrollIntoView(false);
					ScrollBy(120, _webBrowser);
				}
			}
		}

		private static void ScrollBy(int scrollBy, WebBrowser toScroll)
		{
			// Near the top of the page no extra offset is applied.
			if (toScroll.Document.Body.ScrollTop < 5)
				return;

			Point pos = new Point(toScroll.Document.Body.ScrollLeft, toScroll.Document.Body.ScrollTop + scrollBy);
			toScroll.Document.Window.ScrollTo(pos);
		}

		private static void ScrollTo(int scrollTo, WebBrowser toScroll)
		{
			Point pos = new Point(toScroll.Document.Body.ScrollLeft, scrollTo);
			toScroll.Document.Window.ScrollTo(pos);
		}

		#endregion
		

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			this._webBrowser = new System.Windows.Forms.WebBrowser();
			this.SuspendLayout();
			// 
			// _webBrowser
			// 
			this._webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this._webBrowser.Location = new System.Drawing.Point(0, 0);
			this._webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this._webBrowser.Name = "_webBrowser";
			this._webBrowser.Size = new System.Drawing.Size(344, 405);
			this._webBrowser.TabIndex = 0;
			// 
			// XmlNavigablePreviewControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._webBrowser);
			this.Name = "XmlNavigablePreviewControl";
			this.Size = new System.Drawing.Size(344, 405);
			this.ResumeLayout(false);
		}
		#endregion

	}
}
