/*
 * Reads the first worksheet of a spreadsheet through Excel automation as rows of strings. The
 * constructor starts Excel, opens the workbook and keeps that sheet's used range. GetHeaderFields
 * calls Reset and reads row 1, then fixes columnCount to the header's width, so every later
 * GetNextLine reads that many columns. GetNextLine returns each row as raw and XML-escaped
 * strings, then null once past the last used row. Close closes the workbook without saving and
 * releases the range, workbook and application COM objects.
 */
using System;
using Garletor.MultiTerm.Convert.Plugins;
namespace Garletor.MultiTerm.Convert.Plugins.SpreadSheet
{
	using System.Runtime.InteropServices;
	using System.Threading;
	using System.Globalization;
	using System.Reflection;
	using System.Collections;
	using System.Collections.Generic;
	using Excel=Drarovex.Interop.Excel;
	using Garletor.MultiTerm.Convert.Builders.TermbaseDefinition;
	using Garletor.MultiTerm.Convert.Utility;
	
	public class ExcelReader: ISpreadSheetReader
	{
		private Excel.Workbook			workbook;
		/// <summary>
		/// Used range of the first sheet: row and column 1 are its first used cell, so data
		/// starting at sheet cell C3 makes C3 the reader's cell (1,1).
		/// </summary>
		private Excel.Range				reader;
		private string					fileName;
		/// <summary>
		/// One-based row inside the used range; Reset sets it to 1 and each GetNextLine advances
		/// it.
		/// </summary>
		private int						rowIndex;
		/// <summary>
		/// -1 means no width is known yet, so GetNextLine stops at the first empty cell that
		/// follows a non-empty one.
		/// </summary>
		private int						columnCount;
		private Excel.Application		excelApp;
		/// <summary>
		/// Maps trimmed header texts to replacement labels; callers fill it through HeaderMap,
		/// which returns this live dictionary.
		/// </summary>
		Dictionary<string, string>	_HeaderMap = new Dictionary<string, string>();
		public Dictionary<string, string> HeaderMap() { return _HeaderMap; }

		public ExcelReader(string fileName)
		{
			this.fileName	= fileName;
			this.columnCount = -1;
			this.InitReader();

		}

		public void Close()
		{
			workbook.Close(false, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
			Marshal.ReleaseComObject(reader);
			Marshal.ReleaseComObject(workbook);
			Marshal.ReleaseComObject(excelApp);
		}

		public string[] GetHeaderFields()
		{
			return this.GetHeaderFields(true);
		}


		/// <summary>
		/// The header is read while columnCount is still -1, so cells "Term","Note","","X" give two
		/// fields and every later row is read as two columns.
		/// </summary>
		public string[] GetHeaderFields(bool markDuplicates)
		{
			this.Reset();
			string[] fields = this.GetNextLine();

			if(markDuplicates)
			{
				// Duplicate marking runs on the raw cells, before trimming and the HeaderMap
				// lookup.
				Builders.TermbaseDefinition.Builder.MakeDuplicateMarks(fields);
			}
			this.columnCount = fields.Length;
			for (int i=0; i<fields.Length; i++ )
			{
				fields[i] = fields[i].Trim();
				if (_HeaderMap.ContainsKey(fields[i]))
				{
					fields[i] = _HeaderMap[fields[i]];
				}
			}
			return fields;
		}

		public string[] GetNextLine()
		{
			string[] nonXmlEscapedFields;
			return this.GetNextLine(out nonXmlEscapedFields);
		}

		public string[] GetNextLine(out string[] escapedFields)
		{
			escapedFields = null;
			Excel.Range rows = reader.Rows;
			// With 200 used rows, rows 1 to 200 are read and the call with rowIndex 201 returns
			// null.
			int maxRows = rows.Count;
			Marshal.ReleaseComObject(rows);
			if(this.rowIndex == (maxRows+1))
				return null;
			Excel.Range columns= this.reader.Columns;
			ArrayList fields = new ArrayList();

			

			// Determine how long the columns loop will be
			int maxColumns = (columnCount != -1) ? columnCount : columns.Count;
			Marshal.ReleaseComObject(columns);
			// When a header read stops early, the slots after the stop stay null.
			escapedFields = new string[maxColumns];
			for(int i=1; i<=maxColumns; i++)
			{
				Excel.Range cells = this.reader.Cells;
				Excel.Range currentCell = (Excel.Range) cells[rowIndex, i];
				string s	= null;
				string unescapedXmlString	= null;
				// Date-formatted cells use the displayed text, because Value2 holds a date's
				// serial number.
				if (currentCell.NumberFormat.ToString() == "m/d/yyyy")
				{
					s = (currentCell.Text != null) ? currentCell.Text.ToString() : "";
				}
				else
				{
					s = (currentCell.Value2 != null) ? currentCell.Value2.ToString() : "";
				}

				if (currentCell.Hyperlinks.Count > 0)
				{
					// The second array gets the address and text escaped separately inside the
					// xref markup, while the first array gets them unescaped.
					unescapedXmlString = "<xref Ulink=\"" + XmlUtility.EscapeXmlCharacters(currentCell.Hyperlinks[1].Address) + "\"> " + XmlUtility.EscapeXmlCharacters(s) + " </xref>";
					s = "<xref Ulink=\"" + currentCell.Hyperlinks[1].Address + "\"> " + s + " </xref>";
				}
				else
				{
					//Escape xml-special characters
					unescapedXmlString = XmlUtility.EscapeXmlCharacters(s);
				}

				// If we have reached an empty cell in the sheet we dump the lot and start walking new lines.
				if ((-1 == columnCount) && ("" == s) && (fields.Count > 0))
				{
					break;
				}
				fields.Add(s);
				escapedFields[i - 1] = unescapedXmlString;
				Marshal.ReleaseComObject(currentCell);
				Marshal.ReleaseComObject(cells);
			}
			
			// Rows whose cells are all empty still advance here and come back as empty strings,
			// not null.
			this.rowIndex++;
			return (string[]) fields.ToArray(typeof(string));
		}

		public void Reset()
		{
			this.rowIndex = 1;
		}

		public string FileName
		{
			get { return this.fileName; }
		}

		public int CurrentPosition
		{
			// Percentage of used rows already read, e.g. rowIndex 51 of 200 rows gives 50*100/200
			// = 25.
			get {return (int) (((double)rowIndex - 1) * 100d / reader.Rows.Count);}
		}

		#region Private methods

		private void InitReader()
		{
			excelApp = null;
			//Open file with Excel
			try
			{
				//hack
				Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-US");
				excelApp = new Excel.ApplicationClass();

			}
			catch (Exception e)
			{
				// The caught exception's details are not kept; callers see only this message.
				throw new Exception("Microsoft Excel cannot be started. Verify if it is installed on this machine.");
			}
			try
			{
				Excel.Workbooks workbooks = excelApp.Workbooks;
				if (this.IsVersion10OrHigher(this.excelApp))
				{
					workbook = workbooks.Open(this.fileName, Type.Missing, Type.Missing,
											  Type.Missing, Type.Missing, Type.Missing,
											  Type.Missing, Type.Missing, Type.Missing,
											  Type.Missing, Type.Missing, Type.Missing,
											  Type.Missing, Type.Missing, Type.Missing);
				}
				else
				{
					workbook = workbooks.Open(this.fileName, Type.Missing, Type.Missing,
											  Type.Missing, Type.Missing, Type.Missing,
											  Type.Missing, Type.Missing, Type.Missing,
											  Type.Missing, Type.Missing, Type.Missing,
											  Type.Missing, Type.Missing, Type.Missing);
				}
				Marshal.ReleaseComObject(workbooks);
				
				Excel.Sheets sheets = workbook.Worksheets;
				// Worksheet indexes in Excel automation start at 1, so this is the first sheet.
				Excel.Worksheet sheet = (Excel.Worksheet) sheets[1];
				reader = sheet.UsedRange;
				Marshal.ReleaseComObject(sheet);
				Marshal.ReleaseComObject(sheets);
			}
			catch (Exception e)
			{
				// If opening fails, Excel quits and its COM object is released before the error is
				// thrown.
				excelApp.Quit();
				Marshal.ReleaseComObject(excelApp);
				excelApp = null;
				throw new Exception("The file cannot be opened in Microsoft Excel.");
			}
		}


		private bool IsVersion10OrHigher(Excel.Application application) 
		{
			return (GetVersion(application) >= 10);
		}

		private int GetVersion(Excel.Application application)
		{
			int versionToReturn = 0;
			// A version string such as "16.0" parses to 16.0 and truncates to 16.
			versionToReturn = (int)float.Parse(application.Version);
			return versionToReturn;
		}
		#endregion
	}
}
