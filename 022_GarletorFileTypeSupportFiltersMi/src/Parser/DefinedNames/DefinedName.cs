/*
 * Holds one defined name collected during parsing: its name, the sheet it refers to, and the cell
 * ranges and single cells it covers.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.DefinedNames
{
	internal class DefinedName
	{
		public DefinedName()
		{
			Ranges = new List<CellRange>();
			Cells = new List<CellReference>();
		}

		public string SheetName { get; set; }
		public string Name { get; set; }
		public List<CellRange> Ranges { get; set; }
		public List<CellReference> Cells { get; set; }
	}
}
