/*
 * Builds the HTML for a tab whose sections have no items. Each section becomes a wrapped
 * single-row table with a thumbnail cell and an info cell. The info cell holds a title link, plus
 * intro and extra text when they are present. GetHtml walks the sections in order and uses
 * GetOptionalId to give each element an id made from the section id plus a suffix. A thumbnail is
 * either turned into a CSS class through ThumbHelper or used as a background image URL.
 */
using System.Text;

namespace Garletor.TranslationStudio.Start.Splash
{
    internal class NoItemsLayoutBuilder
    {
        public string GetHtml(TabDescriptor tabDescriptor)
        {
            var result = new StringBuilder();

            foreach (var section in tabDescriptor.Sections)
            {
                result.Append("<div class='sectionWrapper'>");

                result.AppendFormat("<table{0} class='section'>", GetOptionalId(section.Id));

                result.Append("<tr>");

                result.AppendFormat("<td{0} class='imgTd'>", GetOptionalId(section.Id, "_imgTd"));
                // A blank or whitespace thumb leaves the image cell with only a non-breaking
                // space, so the cell still renders.
                if (!string.IsNullOrWhiteSpace(section.Thumb))
                {
                    string className;
                    // A known keyword such as "pdf" becomes an extra CSS class on the link; any
                    // other value is put as-is into a background-image url.
                    if (ThumbHelper.TryGetClassName(section.Thumb, out className))
                    {
                        result.AppendFormat("<a{0} href='{1}' class='imgLink {2}'>&nbsp;</a>", GetOptionalId(section.Id, "_imgLink"), LinkHelper.FormatUri(section.Uri), className);
                    }
                    else
                    {
                        result.AppendFormat("<a{0} href='{1}' class='imgLink' style='background-image:url({2})'>&nbsp;</a>", GetOptionalId(section.Id, "_imgLink"), LinkHelper.FormatUri(section.Uri), section.Thumb);
                    }
                }
                else
                {
                    result.Append("&nbsp;");
                }
                result.Append("</td>");

                result.Append("<td class='infoTd'><div class='infoDiv'>");

                result.AppendFormat("<div><a{0} href='{1}' class='title'>{2}</a></div>", GetOptionalId(section.Id, "_titleLink"), LinkHelper.FormatUri(section.Uri), section.Name);

                if (!string.IsNullOrWhiteSpace(section.Intro))
                {
                    result.AppendFormat("<div{0} class='intro'>{1}</div>", GetOptionalId(section.Id, "_intro"), section.Intro);
                }

                if (!string.IsNullOrWhiteSpace(section.Extra))
                {
                    result.AppendFormat("<div{0} class='extra'>{1}</div>", GetOptionalId(section.Id, "_extra"), section.Extra);
                }

                result.Append("</div></td>");

                result.Append("</tr>");

                result.Append("</table>");

                result.Append("</div>");
            }

            return result.ToString();
        }

        private string GetOptionalId(string id, string postFix = "")
        {
            // For example, id "news" with postfix "_intro" gives " id='news_intro'", with a
            // leading space so it can follow the tag name directly; a blank id gives no attribute
            // at all.
            return string.IsNullOrWhiteSpace(id) ? string.Empty : string.Format(" id='{0}{1}'", id, postFix);
        }
    }
}
