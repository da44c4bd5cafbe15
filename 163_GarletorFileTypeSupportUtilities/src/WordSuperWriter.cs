/*
 * Builds four custom character styles (Tag, SegmentID, LockedContent, TransUnitID) and saves the
 * content hashes into a package part. Each style generator returns a new, detached Style, so the
 * caller must add it to the document's styles part; runs then pick it up through the matching
 * StyleId. All four are based on DefaultParagraphFont and differ only in their run properties.
 * SaveHashTableData works apart from the styles and writes through HashStoragePart.
 */
using System;
using System.CodeDom;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Color = DocumentFormat.OpenXml.Wordprocessing.Color;
using FontSize = DocumentFormat.OpenXml.Wordprocessing.FontSize;
using Italic = DocumentFormat.OpenXml.Wordprocessing.Italic;
using Style = DocumentFormat.OpenXml.Wordprocessing.Style;

namespace Garletor.FileTypeSupport.Utilities.GarletorXliffConvertor
{
	internal partial class WordSuperWriter
	{
		#region Specialty formatting helpers

		/// <summary>
		/// Tags show italic in the RGB colour FF0066. Children are appended in the order the
		/// WordprocessingML schema requires (name, basedOn, uiPriority, qFormat, rPr), with italic
		/// before colour; reordering them can make Word reject the file.
		/// </summary>
		public Style GenerateTagStyle()
		{
			var style = new Style() { Type = StyleValues.Character, StyleId = "Tag", CustomStyle = true };
			var styleName1 = new StyleName() { Val = "Tag" };
			var basedOn1 = new BasedOn() { Val = "DefaultParagraphFont" };
			var uIPriority1 = new UIPriority() { Val = 1 };
			var primaryStyle1 = new PrimaryStyle();

			var styleRunProperties1 = new StyleRunProperties();
			var italic1 = new Italic();
			var color1 = new Color() { Val = "FF0066" };

			styleRunProperties1.Append(italic1);
			styleRunProperties1.Append(color1);

			style.Append(styleName1);
			style.Append(basedOn1);
			style.Append(uIPriority1);
			style.Append(primaryStyle1);
			style.Append(styleRunProperties1);

			return style;
		}

		/// <summary>
		/// Same shape as the tag style but only sets the colour to auto, so segment IDs look like
		/// ordinary text yet stay identifiable by their style.
		/// </summary>
		public Style GenerateSegmentIdStyle()
		{
			var style = new Style() { Type = StyleValues.Character, StyleId = "SegmentID", CustomStyle = true };
			var styleName1 = new StyleName() { Val = "SegmentID" };
			var basedOn1 = new BasedOn() { Val = "DefaultParagraphFont" };
			var uIPriority1 = new UIPriority() { Val = 1 };
			var primaryStyle1 = new PrimaryStyle();

			var styleRunProperties1 = new StyleRunProperties();
			var color1 = new Color() { Val = "auto" };

			styleRunProperties1.Append(color1);

			style.Append(styleName1);
			style.Append(basedOn1);
			style.Append(uIPriority1);
			style.Append(primaryStyle1);
			style.Append(styleRunProperties1);

			return style;
		}

		public Style GenerateLockedContentStyle()
		{
			var style = new Style() { Type = StyleValues.Character, StyleId = "LockedContent", CustomStyle = true };
			var styleName1 = new StyleName() { Val = "LockedContent" };
			var basedOn1 = new BasedOn() { Val = "DefaultParagraphFont" };
			var uIPriority1 = new UIPriority() { Val = 1 };
			var primaryStyle1 = new PrimaryStyle();

			var styleRunProperties1 = new StyleRunProperties();
			var italic1 = new Italic();
			// Val 808080 is the fallback for the Background1 theme colour darkened by shade 80.
			var color1 = new Color() { Val = "808080", ThemeColor = ThemeColorValues.Background1, ThemeShade = "80" };

			styleRunProperties1.Append(italic1);
			styleRunProperties1.Append(color1);

			style.Append(styleName1);
			style.Append(basedOn1);
			style.Append(uIPriority1);
			style.Append(primaryStyle1);
			style.Append(styleRunProperties1);

			return style;
		}

		public Style GenerateTransUnitStyle()
		{
			var style = new Style() { Type = StyleValues.Character, StyleId = "TransUnitID", CustomStyle = true };
			var styleName1 = new StyleName() { Val = "TransUnitID" };
			var basedOn1 = new BasedOn() { Val = "DefaultParagraphFont" };
			var uIPriority1 = new UIPriority() { Val = 1 };
			var primaryStyle1 = new PrimaryStyle();

			var styleRunProperties1 = new StyleRunProperties();
			// Vanish hides these runs, and sz is given in half-points, so "2" is a 1-point font;
			// the order vanish, color, sz follows the schema.
			var vanish1 = new Vanish();
			var color1 = new Color() { Val = "auto" };
			var fontSize1 = new FontSize() { Val = "2" };

			styleRunProperties1.Append(vanish1);
			styleRunProperties1.Append(color1);
			styleRunProperties1.Append(fontSize1);

			style.Append(styleName1);
			style.Append(basedOn1);
			style.Append(uIPriority1);
			style.Append(primaryStyle1);
			style.Append(styleRunProperties1);

			return style;
		}

		#endregion

		#region Content Hash Storage Methods

		public void SaveHashTableData()
		{
			// Disposing the writer flushes the text and closes the part stream; without it the
			// data might never reach the part.
			using (Stream stream = HashStoragePart.GetStream())
			{
				using (StreamWriter writer = new StreamWriter(stream))
				{
					writer.Write(DocumentContentHashes.ToString());
				}
			}
		}
		#endregion
	}
}
