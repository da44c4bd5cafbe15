/*
 * Registers card header metadata under "WebCardHeader". FillMetadata writes the qualified name
 * "String:CardHeader" and gives all four slot properties the same collection type string.
 * EnsureMetadata builds this dictionary into a static field on the first call and reuses it for
 * every later context.
 */
using System.Collections.Generic;

namespace Infragistics.Controls.Description
{
    public class WebCardHeaderDescriptionMetadata
    {
        static Dictionary<string, string> _metadata = null;

        static void EnsureMetadata(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }

            // A true result skips only MarkSeen. Register still registers the constructor and the
            // dictionary afterwards.
            if (context.HasMetadata(_metadata))
            {
                return;
            }


            context.MarkSeen(_metadata);
    }
        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            metadata["__qualifiedNameTS"] = "String:CardHeader";
            metadata["Thumbnail"] = "Collection:object:ContentChildCollection:Object";
            metadata["Title"] = "Collection:object:ContentChildCollection:Object";
            metadata["Subtitle"] = "Collection:object:ContentChildCollection:Object";
            metadata["Content"] = "Collection:object:ContentChildCollection:Object";
        }

        public static void Register(TypeDescriptionContext context)
        {
            EnsureMetadata(context);
            context.RegisterDescriptionConstructor("WebCardHeader", () => new WebCardHeaderDescription());
            context.Register("WebCardHeader", _metadata);
        }
    }
}
