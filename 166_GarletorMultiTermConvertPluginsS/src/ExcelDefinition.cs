/*
 * Excel variant of the spreadsheet definition; it adds nothing to the shared base.
 */
using System;

namespace Garletor.MultiTerm.Convert.Plugins.SpreadSheet
{
	public class ExcelDefinition : SpreadSheetDefinition
	{
		public ExcelDefinition(SpreadSheetToMtiX parent)
			: base(parent)
		{
		}
	}
}
