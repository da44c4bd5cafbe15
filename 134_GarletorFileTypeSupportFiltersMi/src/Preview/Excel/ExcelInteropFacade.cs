/*
 * Drives a live Excel instance through late-bound COM to show a workbook as a preview and keep it
 * in step with the editor. OpenTarget creates the application, opens the file read-only, makes
 * Excel visible, then binds Excel's SheetActivate and WorkbookBeforeClose events to the public
 * underscore methods by name. Selecting a segment maps its paragraph unit to an original sheet
 * name, then to a translated name through SheetNamesWriterContext, which must be set first. Two
 * flags mute the events Excel raises in reaction to this class's own activate and close calls.
 */
using System;
using System.Runtime.InteropServices;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.SheetNames;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Helpers;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Excel
{
	internal class ExcelInteropFacade
	{
		/// <summary>
		/// Value of a sheet's Visible property when it is shown; sheets with any other value are
		/// not activated.
		/// </summary>
		private const int VisibleSheet = -1;
		private const int NeverUpdateLinks = 2;

		private readonly WorksheetLocationProcessor _worksheetLocationProcessor;
		private readonly OfficeInteropLoader _officeInteropLoader;
		/// <summary>
		/// Set by OpenExcelFile and reset to null when the application is released.
		/// </summary>
		private dynamic _application;
		/// <summary>
		/// Set only around a deliberate close, so _WorkbookClosed does not tear down the
		/// application.
		/// </summary>
		private bool _ignoreWorkbookCloseEvent;
		private bool _ignoreSheetActivatedEvent;

		public SheetNamesWriterContext SheetNamesWriterContext { get; set; }

		public ExcelInteropFacade(WorksheetLocationProcessor worksheetLocationProcessor, OfficeInteropLoader officeInteropLoader)
		{
			_worksheetLocationProcessor = worksheetLocationProcessor;
			_officeInteropLoader = officeInteropLoader;
		}
		
		/// <summary>
		/// Handlers are attached only after the workbook is open and Excel is visible.
		/// </summary>
		public void OpenTarget(string filePath)
		{
			OpenExcelFile(filePath);
			AddApplicationEventHandler("SheetActivate", "_SheetActivated");
			AddApplicationEventHandler("WorkbookBeforeClose", "_WorkbookClosed");
		}

		public void OpenWorkbook(string filePath)
		{
			var workbooks = _application.Workbooks;
			workbooks.Open(filePath, ReadOnly: true, UpdateLinks: NeverUpdateLinks);
			ReleaseComObject(workbooks);
		}

		/// <summary>
		/// Returns without changing the selection when the paragraph unit has no sheet, the sheet
		/// has no translated name, or any COM call throws, for example when no sheet has that name.
		/// </summary>
		public void SelectWorksheetForSegment(SegmentReference segmentReference)
		{
			var paragraphUnitId = segmentReference.ParagraphUnitId;
			var originalSheetName = _worksheetLocationProcessor.GetOriginalWorksheetNameForParagraphUnit(paragraphUnitId);
			if (string.IsNullOrEmpty(originalSheetName))
			{
				return;
			}

			string translatedSheetName;
			if (!SheetNamesWriterContext.TryGetTranslatedSheetName(originalSheetName, out translatedSheetName))
			{
				return;
			}

			try
			{
				var activeWorkbook = _application.ActiveWorkbook;
				var workbookSheets = activeWorkbook.Worksheets;
				var sheetToSelect = workbookSheets[translatedSheetName];
				if (sheetToSelect.Visible == VisibleSheet)
				{
					// Activating a sheet from code raises SheetActivate; the flag keeps that echo
					// from being reported as a user sheet change. It is cleared whether or not
					// Activate returns normally.
					_ignoreSheetActivatedEvent = true;
					try
					{
						sheetToSelect.Activate();
					}
					finally
					{
						_ignoreSheetActivatedEvent = false;
					}
				}

				ReleaseComObject(sheetToSelect);
				ReleaseComObject(workbookSheets);
				ReleaseComObject(activeWorkbook);
			}
			catch (COMException)
			{
			}
		}

		/// <summary>
		/// Returns null when the active sheet's name has no original in SheetNamesWriterContext.
		/// </summary>
		public string GetActiveWorksheetOriginalName()
		{
			var activeSheet = _application.ActiveSheet;
			var activeSheetName = activeSheet.Name;

			string originalSheetName;
			if (SheetNamesWriterContext.TryGetOriginalSheetName(activeSheetName, out originalSheetName))
			{
				Marshal.ReleaseComObject(activeSheet);
				return originalSheetName;
			}
			return null;
		}

		/// <summary>
		/// Closing raises WorkbookBeforeClose; the flag keeps that from releasing Excel, so
		/// OpenWorkbook can load another file into the same instance.
		/// </summary>
		public void CloseActiveWorkbookAndLeaveApplicationOpen()
		{
			_ignoreWorkbookCloseEvent = true;
			CloseActiveWorkbook();
			_ignoreWorkbookCloseEvent = false;
		}

		private void CloseActiveWorkbook()
		{
			var activeWorkbook = _application.ActiveWorkbook;
			// Passing false closes without saving changes.
			activeWorkbook.Close(false);
		}

		private void OpenExcelFile(string filePath)
		{
			_application = CreateApplication();
			OpenWorkbook(filePath);
			_application.Visible = true;
		}

		private object CreateApplication()
		{
			return _officeInteropLoader.InstantiateExcelApplication();
		}

		/// <summary>
		/// Handlers are removed first so the close below does not reach _WorkbookClosed; any
		/// failure is swallowed and the application is released in every case.
		/// </summary>
		public void CloseApplication()
		{
			try
			{
				RemoveApplicationEventHandlers();
				CloseActiveWorkbook();
				_application.Quit();
			}
			catch
			{
			}
			finally
			{
				ReleaseExcelApplication();
			}
		}

		private void ReleaseExcelApplication()
		{
			try
			{
				ReleaseComObject(_application);
				_application = null;
			}
			catch (COMException)
			{	// Suppress any exceptions releasing the application
			}

			// Call system garbage collector to speed up kill excel process on machines if needed
			GC.Collect();
		}

		private void RemoveApplicationEventHandlers()
		{
			RemoveApplicationEventHandler("WorkbookBeforeClose", "_WorkbookClosed");
			RemoveApplicationEventHandler("SheetActivate", "_SheetActivated");
		}

		private static void ReleaseComObject(object obj)
		{
			ComInteropHelper.ReleaseComObject(obj);
		}
		
		public event PreviewControlHandler SheetActivated;
		public event PreviewControlHandler WorkbookClosed;

		/// <summary>
		/// The sheet argument is released before the flag check, so no event leaves its reference
		/// held.
		/// </summary>
		public void _SheetActivated(object activatedSheet)
		{
			ReleaseComObject(activatedSheet);

			if (_ignoreSheetActivatedEvent)
			{
				return;
			}

			SheetActivated?.Invoke(null);
		}

		/// <summary>
		/// A close the user starts detaches the handlers, releases Excel and then notifies
		/// listeners; cancel is never set, so the close proceeds.
		/// </summary>
		public void _WorkbookClosed(object workbook, ref bool cancel)
		{
			ReleaseComObject(workbook);
			
			if (_ignoreWorkbookCloseEvent)
			{
				return;
			}

			RemoveApplicationEventHandlers();
			ReleaseExcelApplication();

			WorkbookClosed?.Invoke(null);
		}

		/// <summary>
		/// The handler is found by methodName, which must name a public method on this instance.
		/// </summary>
		private void AddApplicationEventHandler(string eventName, string methodName)
		{
			ComInteropHelper.AddApplicationEventHandler(eventName, this, _application, methodName);
		}

		private void RemoveApplicationEventHandler(string eventName, string methodName)
		{
			ComInteropHelper.RemoveApplicationEventHandler(eventName, this, _application, methodName);
		}
	}
}
