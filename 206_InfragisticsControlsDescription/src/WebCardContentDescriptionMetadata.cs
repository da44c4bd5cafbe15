/*
 * On first use, fills a static dictionary with two entries: the qualified name
 * "String:CardContent" and the collection type of Content. It then registers the dictionary, with
 * a constructor for WebCardContentDescription, under "WebCardContent". Each Register call repeats
 * both registrations, even when HasMetadata makes EnsureMetadata return early.
 */
using System.Collections.Generic;

namespace Infragistics.Controls.Description
{
    public class WebCardContentDescriptionMetadata
    {
        static Dictionary<string, string> _metadata = null;

        static void EnsureMetadata(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }

            if (context.HasMetadata(_metadata))
            {
                return;
            }


            context.MarkSeen(_metadata);
    }
        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            metadata["__qualifiedNameTS"] = "String:CardContent";
            metadata["Content"] = "Collection:object:ContentChildCollection:Object";
        }

        public static void Register(TypeDescriptionContext context)
        {
            EnsureMetadata(context);
            context.RegisterDescriptionConstructor("WebCardContent", () => new WebCardContentDescription());
            context.Register("WebCardContent", _metadata);
        }
    }
}
