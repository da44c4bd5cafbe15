/*
 * Builds a static dictionary that maps each WebButtonBaseDescription property name to a type
 * string. It is built on the first call and reused for every context afterwards. Register calls
 * EnsureMetadata first, so the dictionary is filled before context.Register receives it under
 * "WebButtonBase" together with a constructor for the description.
 */
using System.Collections.Generic;

namespace Infragistics.Controls.Description
{
    public class WebButtonBaseDescriptionMetadata
    {
        static Dictionary<string, string> _metadata = null;

        static void EnsureMetadata(TypeDescriptionContext context)
        {
            if (_metadata == null)
            {
                _metadata = new Dictionary<string, string>();
                FillMetadata(_metadata);
            }

            // If the context reports this dictionary as already present, the method returns before
            // MarkSeen and before registering VoidEventArgsDescriptionMetadata. Register still
            // goes on to register the constructor and the dictionary.
            if (context.HasMetadata(_metadata))
            {
                return;
            }


            context.MarkSeen(_metadata);
        VoidEventArgsDescriptionMetadata.Register(context);
    }
        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            metadata["__qualifiedNameTS"] = "String:ButtonBase";
            metadata["DisplayType"] = "(wc:Type)ExportedType:string:ButtonBaseType";
            // An "@names" key lists names for the property keyed just above it, separated by
            // semicolons. For example, "Button;Reset;Submit" gives three names for DisplayType.
            metadata["DisplayType@names"] = "Button;Reset;Submit";
            metadata["Href"] = "String";
            metadata["Download"] = "String";
            metadata["Target"] = "ExportedType:string:ButtonBaseTarget";
            metadata["Target@names"] = "_blank;_parent;_self;_top";
            metadata["Rel"] = "String";
            metadata["Disabled"] = "Boolean";
            metadata["Size"] = "ExportedType:string:SizableComponentSize";
            metadata["Size@names"] = "Large;Small;Medium";
            metadata["FocusRef"] = "EventRef::focus";
            metadata["BlurRef"] = "EventRef::blur";
        }

        public static void Register(TypeDescriptionContext context)
        {
            EnsureMetadata(context);
            context.RegisterDescriptionConstructor("WebButtonBase", () => new WebButtonBaseDescription());
            context.Register("WebButtonBase", _metadata);
        }
    }
}
