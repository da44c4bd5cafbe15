/*
 * Registers form metadata under "WebForm": Novalidate, the Content collection and two event
 * references. The static dictionary is built on the first call. On a pass where the context does
 * not yet report the dictionary, EnsureMetadata marks it seen and then registers the metadata for
 * the event argument types.
 */
using System.Collections.Generic;

namespace Infragistics.Controls.Description
{
    public class WebFormDescriptionMetadata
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
        // Form data event args come first, and their Register in turn registers the form data
        // metadata. VoidEventArgsDescriptionMetadata follows.
        WebFormDataEventArgsDescriptionMetadata.Register(context);
    VoidEventArgsDescriptionMetadata.Register(context);
    }
        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            metadata["__qualifiedNameTS"] = "String:Form";
            metadata["Novalidate"] = "Boolean";
            metadata["Content"] = "Collection:object:ContentChildCollection:Object";
            metadata["SubmitRef"] = "EventRef::submit";
            metadata["ResetRef"] = "EventRef::reset";
        }

        public static void Register(TypeDescriptionContext context)
        {
            EnsureMetadata(context);
            context.RegisterDescriptionConstructor("WebForm", () => new WebFormDescription());
            context.Register("WebForm", _metadata);
        }
    }
}
