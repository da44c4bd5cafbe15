/*
 * Registers form data event argument metadata under "WebFormDataEventArgs". Its Detail type
 * string, "ExportedType:FormData", names the form data type. EnsureMetadata therefore registers
 * WebFormDataDescriptionMetadata after MarkSeen so that type is registered alongside it. This step
 * is skipped when HasMetadata already returns true.
 */
using System.Collections.Generic;

namespace Infragistics.Controls.Description
{
    public class WebFormDataEventArgsDescriptionMetadata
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
        WebFormDataDescriptionMetadata.Register(context);
    }
        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            metadata["__qualifiedNameTS"] = "String:FormDataEventArgs";
            metadata["Detail"] = "ExportedType:FormData";
        }

        public static void Register(TypeDescriptionContext context)
        {
            EnsureMetadata(context);
            context.RegisterDescriptionConstructor("WebFormDataEventArgs", () => new WebFormDataEventArgsDescription());
            context.Register("WebFormDataEventArgs", _metadata);
        }
    }
}
