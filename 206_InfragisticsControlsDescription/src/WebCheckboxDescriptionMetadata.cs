/*
 * Registers checkbox metadata under "WebCheckbox", built from the base checkbox entries plus
 * Indeterminate and Content. Its EnsureMetadata registers no event argument metadata of its own.
 */
using System.Collections.Generic;

namespace Infragistics.Controls.Description
{
    public class WebCheckboxDescriptionMetadata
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
            // The base entries are copied in first so that the next line can overwrite
            // "__qualifiedNameTS". With the order reversed, the dictionary would end up with
            // "String:CheckboxBase". The LabelPosition "@names" entry is carried over unchanged.
            WebCheckboxBaseDescriptionMetadata.FillMetadata(metadata);
            metadata["__qualifiedNameTS"] = "String:Checkbox";
            metadata["Indeterminate"] = "Boolean";
            metadata["Content"] = "Collection:object:ContentChildCollection:Object";
        }

        public static void Register(TypeDescriptionContext context)
        {
            EnsureMetadata(context);
            context.RegisterDescriptionConstructor("WebCheckbox", () => new WebCheckboxDescription());
            context.Register("WebCheckbox", _metadata);
        }
    }
}
