/*
 * Builds the HTML for one start-screen tab. For each section it writes a title, an intro, a table
 * of tiles and extra text, in that order. AppendTiles puts two tiles on each row, and AppendItem
 * writes each tile's image cell and title cell, with links passed through LinkHelper.
 */
using System.Collections.Generic;
using System.Text;

// ReSharper disable once CheckNamespace
namespace Garletor.TranslationStudio.UI.Start.Splash
{
    internal class ItemsLayoutBuilder
	{
		public string GetHtml(TabDescriptor tabDescriptor)
		{
			var str = new StringBuilder();
			foreach (var section in tabDescriptor.Sections)
			{
				str.AppendFormat("<div class='title'>{0}</div>", section.Name);
				str.AppendFormat("<div class='intro'>{0}</div>", section.Intro);
				str.Append("<div class='tilesBox'>");
				AppendTiles(str, section.Items);
				str.Append("</div>");
				str.AppendFormat("<div class='extra'>{0}</div>", section.Extra);
			}

			return str.ToString();
		}

		private static void AppendTiles(StringBuilder str, IList<TabItemDescriptor> tiles)
		{
			// A section with no tiles gets no table at all.
			if (tiles.Count > 0)
			{
				str.Append("<table class='tileslist'>");
			}

			var count = 0;
			foreach (var tile in tiles)
			{
				if (count % 2 == 0)
				{
					str.Append("<tr>");
				}
				count++;
				AppendItem(str, tile);
				if (count % 2 == 0)
				{
					str.Append("</tr>");
				}
			}

			// An odd count leaves the last row with one tile, so two empty cells fill it and close
			// it; three tiles give one full row and one padded row.
			if (count % 2 != 0)
			{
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
			// A thumb the helper recognises becomes a CSS class. Any other non-blank thumb is used
			// as a background image URL, and a blank thumb leaves the cell empty.
			if (ThumbHelper.TryGetClassName(item.Thumb, out var cls))
			{
				str.AppendFormat("<a href='{0}' class='tileImage {1}'>&nbsp</a>", LinkHelper.FormatUri(item.Uri), cls);
			}
			else
			{
				if (!string.IsNullOrWhiteSpace(item.Thumb))
				{
					str.AppendFormat("<a href='{0}' class='tileImage default'>" +
					                 "<span class='tileImage' style='background-image: url({1})'>&nbsp;</span></a>",
						LinkHelper.FormatUri(item.Uri), item.Thumb);
				}
				else
				{
					str.Append("&nbsp;");
				}
			}

			str.Append("</td>")
				.Append("<td class='tileInfoTd'>")
				.AppendFormat("<a href='{0}' class='tileTitle'>{1}</a>", LinkHelper.FormatUri(item.Uri), item.Description)
				.Append("</td>");
		}
    }
}
