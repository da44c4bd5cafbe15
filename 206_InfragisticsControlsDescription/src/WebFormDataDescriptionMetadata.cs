/*
 * Registers form data metadata under "WebFormData". The dictionary holds only the
 * "__qualifiedNameTS" entry "String:FormData", which matches the "ExportedType:FormData" that the
 * form data event args metadata uses for Detail. It is built once and then reused.
 */
using System.Collections.Generic;

namespace Infragistics.Controls.Description
{
    public class WebFormDataDescriptionMetadata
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
            metadata["__qualifiedNameTS"] = "String:FormData";
        }

        public static void Register(TypeDescriptionContext context)
        {
            EnsureMetadata(context);
            context.RegisterDescriptionConstructor("WebFormData", () => new WebFormDataDescription());
            context.Register("WebFormData", _metadata);
        }
    }
}
