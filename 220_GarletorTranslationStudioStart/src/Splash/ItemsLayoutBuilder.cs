/*
 * Builds the HTML for one tab. Each section gets a title, an intro, a box of tiles and an extra
 * block. Tiles sit two to a table row, and each tile takes an image cell and an info cell. Section
 * and item text goes into the markup as given.
 */
using System.Collections.Generic;
using System.Text;

namespace Garletor.TranslationStudio.Start.Splash
{
	internal class ItemsLayoutBuilder
	{
		public string GetHtml(TabDescriptor tabDescriptor)
		{
			StringBuilder sb = new StringBuilder();

			foreach (var section in tabDescriptor.Sections)
			{
				sb.AppendFormat("<div class='title'>{0}</div>", section.Name);
				sb.AppendFormat("<div class='intro'>{0}</div>", section.Intro);
				sb.Append("<div class='tilesBox'>");
				AppendTiles(sb, section.Items);
				sb.Append("</div>");
				sb.AppendFormat("<div class='extra'>{0}</div>", section.Extra);
			}

			return sb.ToString();
		}

		private static void AppendTiles(StringBuilder str, IList<TabItemDescriptor> tiles)
		{
			// A section with no items gets an empty tilesBox with no table.
			if (tiles.Count > 0)
			{
				str.Append("<table class='tileslist'>");
			}

			int count = 0;
			foreach (var tile in tiles)
			{
				// Count is checked before it is incremented, so a row opens on even positions.
				// With three tiles, rows open before the first and third tiles, and the second row
				// is still open after the loop.
				if (count%2 == 0)
					str.Append("<tr>");

				count++;

				AppendItem(str, tile);

				if (count%2 == 0)
					str.Append("</tr>");
			}

			if (count%2 != 0)
			{
				// Two empty cells stand in for the missing tile's image and info cells before the
				// open row is closed.
				str.Append("<td>&nbsp;</td><td>&nbsp;</td></tr>");
			}

			if (tiles.Count > 0)
			{
				str.Append("</table>");
			}
		}

		private static void AppendItem(StringBuilder str, TabItemDescriptor item)
		{
			str.Append("<td class='tileImgTd'>");
			string className;

			// A known thumb key becomes a CSS class. Any other non-blank thumb is used as a
			// background image URL. A blank thumb leaves the cell empty and unlinked.
			if (ThumbHelper.TryGetClassName(item.Thumb, out className))
			{
				str.AppendFormat("<a href='{0}' class='tileImage {1}'>&nbsp</a>", LinkHelper.FormatUri(item.Uri),
								 className);
			}
			else if (!string.IsNullOrWhiteSpace(item.Thumb))
			{
				str.AppendFormat(
					"<a href='{0}' class='tileImage default'><span class='tileImage' style='background-image: url({1})'>&nbsp;</span></a>",
					LinkHelper.FormatUri(item.Uri),
					item.Thumb);
			}
			else
			{
				str.Append("&nbsp;");
			}

			str.Append("</td>");
			str.Append("<td class='tileInfoTd'>");

			// The title link is always written; an empty Uri makes it point to "#".
			str.AppendFormat(
				"<a href='{0}' class='tileTitle'>{1}</a>",
				LinkHelper.FormatUri(item.Uri),
				item.Description);

			str.Append("</td>");
		}
	}
}
