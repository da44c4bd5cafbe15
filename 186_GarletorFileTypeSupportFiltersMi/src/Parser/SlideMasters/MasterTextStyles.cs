/*
 * Holds three sets of list styles for a slide master and picks one by placeholder kind. The
 * constructor creates all three, so each starts non-null, though the public setters can replace
 * them.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters
{
	internal class MasterTextStyles
	{
		public MasterTextStyles()
		{
			TitleStyles = new TextListStyles();
			BodyStyles = new TextListStyles();
			OtherStyles = new TextListStyles();
		}

		public TextListStyles TitleStyles { get; set; }

		public TextListStyles BodyStyles { get; set; }

		public TextListStyles OtherStyles { get; set; }

		/// <summary>
		/// title and ctrTitle give TitleStyles, and obj, body and subTitle give BodyStyles. Every
		/// other value falls through to OtherStyles, so an unlisted placeholder kind still gets a
		/// set.
		/// </summary>
		public TextListStyles GetStyles(PlaceholderShapeType placeholderShapeType)
		{
			switch (placeholderShapeType)
			{
				case PlaceholderShapeType.title:
				case PlaceholderShapeType.ctrTitle:
					return TitleStyles;

				case PlaceholderShapeType.obj:
				case PlaceholderShapeType.body:
				case PlaceholderShapeType.subTitle:
					return BodyStyles;

				default:
					return OtherStyles;
			}
		}
	}
}
