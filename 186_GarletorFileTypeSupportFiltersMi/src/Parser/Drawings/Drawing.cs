/*
 * Enumerates illustration kinds and placeholder types. Placeholder member names keep the lowercase
 * spellings of PresentationML placeholder type values.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
	internal enum IllustrationType
	{
		TextBox,
		Shape,
		Picture,
		Group,
		Chart,
		Diagram,
		DiagramPoint,
		Table,
		EmbeddedObject
	}

	internal enum PlaceholderShapeType
	{
		obj,
		title,
		body,
		ctrTitle,
		subTitle,
		dt,
		sldNum,
		ftr,
		hdr,
		chart,
		tbl,
		clipArt,
		dgm,
		media,
		sldImg,
		pic
	}
}
