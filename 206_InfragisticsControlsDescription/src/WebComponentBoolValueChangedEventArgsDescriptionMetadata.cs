/*
 * Registers the bool value-changed event argument metadata under
 * "WebComponentBoolValueChangedEventArgs" and maps Detail to "Boolean".
 * WebCheckboxBaseDescriptionMetadata calls this Register from its EnsureMetadata, and this class
 * registers nothing further. The static dictionary is filled on the first call; later calls reuse
 * it and repeat the constructor and metadata registration.
 */
using System.Collections.Generic;

namespace Infragistics.Controls.Description
{
    public class WebComponentBoolValueChangedEventArgsDescriptionMetadata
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
            metadata["__qualifiedNameTS"] = "String:ComponentBoolValueChangedEventArgs";
            metadata["Detail"] = "Boolean";
        }

        public static void Register(TypeDescriptionContext context)
        {
            EnsureMetadata(context);
            context.RegisterDescriptionConstructor("WebComponentBoolValueChangedEventArgs", () => new WebComponentBoolValueChangedEventArgsDescription());
            context.Register("WebComponentBoolValueChangedEventArgs", _metadata);
        }
    }
}
