using System;
using System.IO;
using System.Linq.Expressions;
using System.Windows.Forms;
using Microsoft.Win32;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.PreviewControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview
{
	public abstract partial class GenericWordPreviewControl : UserControl
	{
		/// <summary>
		/// Create a zipped scratch Word document containing the content of the segment's range.
		/// </summary>
		/// <param name="segment">SegmentReference containing target to render in scratch document.</param>
		/// <returns>The full path to the zipped scratch document, or null when no scratch document was created.</returns>
		public string CreateScratchDocument(SegmentReference segment)
		{
			if (_currentHightlightedRange != null)
			{
				try
				{
					_document.Unprotect();
				}
				catch (Exception ex)
				{
					// Only an InvalidCastException aborts with null; any other Unprotect failure
					// is ignored and the highlight is still cleared.
					if (ex.GetType() == typeof(InvalidCastException))
					{
						return null;
					}
				}
				_currentHightlightedRange.HighlightColorIndex = 0;
				_document.Protect(3);
			}

			dynamic selection = GetRangeForSegmentFromEntireDocument(segment);

			// A missing range, shapes or footnotes fall back to refreshing the whole preview.
			if ((selection == null) || this.CurrentRangeHaveShapeRanges(selection) || this.CurrentRangeHaveFootnotesRanges(selection))
			{
				RefreshPreview(true);
				return null;
			}
			
			dynamic wordApplicationForSegment = CreateApplication();

			dynamic document = wordApplicationForSegment.Documents.Add(Visible: false);
			document.Content.InsertXML(selection.WordOpenXML);

			string scratchFullPath = Path.GetTempFileName();
			// GetTempFileName leaves an empty file behind, so it is deleted and only its name is
			// reused with a .docx extension.
			File.Delete(scratchFullPath);
			scratchFullPath = Path.ChangeExtension(scratchFullPath, ".docx");
			document.SaveAs(scratchFullPath);

			document.Close();
			// Quit without saving, so the extra Word instance does not linger.
			wordApplicationForSegment.Quit(SaveChanges: 0);

			return scratchFullPath;
		}
	}
}
