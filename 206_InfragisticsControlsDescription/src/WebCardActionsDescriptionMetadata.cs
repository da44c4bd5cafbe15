/*
 * Registers card action metadata under "WebCardActions". The dictionary is built lazily into a
 * static field that every context shares. Unlike the button base metadata, EnsureMetadata
 * registers no further metadata after MarkSeen.
 */
using System.Collections.Generic;

namespace Infragistics.Controls.Description
{
    public class WebCardActionsDescriptionMetadata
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
            metadata["__qualifiedNameTS"] = "String:CardActions";
            // Start, Content and End all use the same collection type string, so the metadata
            // gives the three slots no type difference.
            metadata["Start"] = "Collection:object:ContentChildCollection:Object";
            metadata["Content"] = "Collection:object:ContentChildCollection:Object";
            metadata["End"] = "Collection:object:ContentChildCollection:Object";
        }

        public static void Register(TypeDescriptionContext context)
        {
            EnsureMetadata(context);
            context.RegisterDescriptionConstructor("WebCardActions", () => new WebCardActionsDescription());
            context.Register("WebCardActions", _metadata);
        }
    }
}
