/*
 * Registers card media metadata under "WebCardMedia". The dictionary holds the qualified name
 * "String:CardMedia" and the collection type of Content, and is built lazily into a static field
 * shared by all contexts. Each Register call adds the constructor and dictionary to the context,
 * even after EnsureMetadata returns early.
 */
using System.Collections.Generic;

namespace Infragistics.Controls.Description
{
    public class WebCardMediaDescriptionMetadata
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
            metadata["__qualifiedNameTS"] = "String:CardMedia";
            metadata["Content"] = "Collection:object:ContentChildCollection:Object";
        }

        public static void Register(TypeDescriptionContext context)
        {
            EnsureMetadata(context);
            context.RegisterDescriptionConstructor("WebCardMedia", () => new WebCardMediaDescription());
            context.Register("WebCardMedia", _metadata);
        }
    }
}
