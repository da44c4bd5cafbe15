/*
 * Registers card metadata under "WebCard". The dictionary holds the "__qualifiedNameTS" entry
 * "String:Card", maps Outlined to "Boolean" and maps Content to the shared collection type. It is
 * built once into a static field. On later calls, EnsureMetadata only asks the context whether it
 * already has the dictionary and, if not, marks it seen.
 */
using System.Collections.Generic;

namespace Infragistics.Controls.Description
{
    public class WebCardDescriptionMetadata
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
            metadata["__qualifiedNameTS"] = "String:Card";
            metadata["Outlined"] = "Boolean";
            metadata["Content"] = "Collection:object:ContentChildCollection:Object";
        }

        public static void Register(TypeDescriptionContext context)
        {
            EnsureMetadata(context);
            context.RegisterDescriptionConstructor("WebCard", () => new WebCardDescription());
            context.Register("WebCard", _metadata);
        }
    }
}
