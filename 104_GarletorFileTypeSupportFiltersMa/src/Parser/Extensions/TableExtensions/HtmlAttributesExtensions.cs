using System.Collections.Generic;
using System.Linq;
using Markdig.Renderers.Html;

namespace Garletor.FileTypeSupport.Filters.Markdown.Parser.Extensions.TableExtensions
{
    internal static class HtmlAttributesExtensions
    {
        /// <summary>
        /// Passes the attributes on to another element. An id and properties the destination already has are kept
        /// unless <paramref name="overwriteProperties"/> is set; the classes replace the destination's when
        /// <paramref name="overwriteClasses"/> is set, and are added to them otherwise.
        /// </summary>
        public static void CopyTo(this HtmlAttributes source, HtmlAttributes destination, bool overwriteProperties, bool overwriteClasses)
        {
            if (source.Id != null && (overwriteProperties || destination.Id == null))
            {
                destination.Id = source.Id;
            }

            if (source.Classes != null)
            {
                if (overwriteClasses || destination.Classes == null)
                {
                    destination.Classes = new List<string>(source.Classes);
                }
                else
                {
                    destination.Classes.AddRange(source.Classes.Where(sourceClass => !destination.Classes.Contains(sourceClass)));
                }
            }

            if (source.Properties == null)
            {
                return;
            }

            foreach (var property in source.Properties)
            {
                var existing = destination.Properties?.FindIndex(destinationProperty => destinationProperty.Key == property.Key) ?? -1;
                if (existing < 0)
                {
                    destination.AddProperty(property.Key, property.Value);
                }
                else if (overwriteProperties)
                {
                    destination.Properties[existing] = property;
                }
            }
        }
    }
}
