/*
 * Turns a TabDescriptor's sections into one HTML fragment. Each section becomes a wrapper div
 * holding a single-row table. The first cell holds a thumbnail link, and the second holds a title
 * link plus an optional intro and an optional extra block. Element ids come from the section id
 * plus a suffix for each element, and are left out when the section has no id. A descriptor with
 * no sections gives an empty string.
 */
using System.Text;

namespace Garletor.TranslationStudio.UI.Start.Splash
{
    internal class NoItemsLayoutBuilder
    {
        public string GetHtml(TabDescriptor tabDescriptor)
        {
            StringBuilder contentBuilder = new StringBuilder();

            foreach (TabSectionDescriptor section in tabDescriptor.Sections)
            {
                contentBuilder.Append("<div class='sectionWrapper'>")
                              .AppendFormat("<table{0} class='section'>", GetOptionalId(section.Id))
                              .Append("<tr>")
                              .AppendFormat("<td{0} class='imgTd'>", GetOptionalId(section.Id, "_imgTd"));
                // A blank or whitespace Thumb gives a cell holding only a non-breaking space, so
                // the image link is left out but the cell still takes up its place.
                if (!string.IsNullOrWhiteSpace(section.Thumb))
                {
                    string className;
                    // A known thumb keyword becomes a CSS class, and any other value is used as a
                    // background image URL. For example, Thumb "PDF" gives class 'imgLink pdf',
                    // while "img/a.png" gives style='background-image:url(img/a.png)'.
                    if (ThumbHelper.TryGetClassName(section.Thumb, out className))
                    {
                        contentBuilder.AppendFormat("<a{0} href='{1}' class='imgLink {2}'>&nbsp;</a>", GetOptionalId(section.Id, "_imgLink"), LinkHelper.FormatUri(section.Uri), className);
                    }
                    else
                    {
                        contentBuilder.AppendFormat("<a{0} href='{1}' class='imgLink' style='background-image:url({2})'>&nbsp;</a>", GetOptionalId(section.Id, "_imgLink"), LinkHelper.FormatUri(section.Uri), section.Thumb);
                    }
                }
                else
                {
                    contentBuilder.Append("&nbsp;");
                }
                contentBuilder.Append("</td>");
                contentBuilder.Append("<td class='infoTd'><div class='infoDiv'>");
                // Name, Intro and Extra come from inner XML and are placed into the HTML as they
                // are, so any tags they hold are rendered.
                contentBuilder.AppendFormat("<div><a{0} href='{1}' class='title'>{2}</a></div>", GetOptionalId(section.Id, "_titleLink"), LinkHelper.FormatUri(section.Uri), section.Name);
                if (!string.IsNullOrWhiteSpace(section.Intro))
                {
                    contentBuilder.AppendFormat("<div{0} class='intro'>{1}</div>", GetOptionalId(section.Id, "_intro"), section.Intro);
                }
                if (!string.IsNullOrWhiteSpace(section.Extra))
                {
                    contentBuilder.AppendFormat("<div{0} class='extra'>{1}</div>", GetOptionalId(section.Id, "_extra"), section.Extra);
                }
                contentBuilder.Append("</div></td>");
                contentBuilder.Append("</tr>");
                contentBuilder.Append("</table>");
                contentBuilder.Append("</div>");
            }
            return contentBuilder.ToString();
        }

        /// <summary>
        /// Example: id "s1" with postFix "_intro" gives " id='s1_intro'". The leading space lets it
        /// sit right after the tag name. A blank id gives an empty string.
        /// </summary>
        private string GetOptionalId(string id, string postFix = "")
        {
            if (string.IsNullOrWhiteSpace(id))
            {
                return string.Empty;
            }
            return string.Format(" id='{0}{1}'", id, postFix);
        }
    }
}
