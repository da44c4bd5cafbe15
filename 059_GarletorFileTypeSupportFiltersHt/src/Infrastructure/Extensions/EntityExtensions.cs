/*
 * Turns a tokenized entity back into markup. Start tags are rebuilt from their name and
 * attributes, not copied from the entity's content.
 */
using System.Text;
using Garletor.FileTypeSupport.Filters.Html.HtmlParserImpl;

namespace Garletor.FileTypeSupport.Filters.Html.Infrastructure.Extensions
{
    internal static class EntityExtensions
    {
        /// <summary>
        /// The entity written as HTML: a start tag with its attributes, an end tag, or the content
        /// of any other entity.
        /// </summary>
        public static string ToTagContent(this Entity entity)
        {
            switch (entity.EntityType)
            {
                case EntityType.StartTag:
                    var tag = new StringBuilder("<").Append(entity.Name);
                    foreach (var attribute in entity.Attributes)
                    {
                        tag.Append(' ').Append(attribute.Name);
                        // An attribute with a null value is written as its bare name, as in <input
                        // disabled>. A non-null value, even an empty one, gets '=' and the
                        // attribute's quote around it.
                        if (attribute.Value != null)
                        {
                            tag.Append('=').Append(attribute.Quote).Append(attribute.Value).Append(attribute.Quote);
                        }
                    }
                    // A self-closing tag is always written ending in " />", whatever spacing it
                    // had.
                    return tag.Append(entity.IsSelfClosing ? " />" : ">").ToString();
                case EntityType.EndTag:
                    return "</" + entity.Name + ">";
                default:
                    return entity.Content;
            }
        }
    }
}
