/*
 * Holds the drawing state shared by diagram drawing routes: the current model id, offset point and
 * extent.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Diagrams.Drawing
{
	internal class DiagramDrawingContext
	{
		public string CurrentModelId { get; set; }
		public Point CurrentOffset { get; set; }

		public Extent CurrentExtent { get; set; }
	}
}
