/*
 * Registers checkbox base metadata under "WebCheckboxBase". FillMetadata is internal so that
 * WebCheckboxDescriptionMetadata can reuse these entries. The dictionary is built once into a
 * static field. EnsureMetadata then registers two event argument metadata classes, but only on a
 * call where the context does not already report the dictionary.
 */
using System.Collections.Generic;

namespace Infragistics.Controls.Description
{
    public class WebCheckboxBaseDescriptionMetadata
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


            // After MarkSeen, registers the metadata for the bool value-changed event args, whose
            // Detail is a bool, and then VoidEventArgsDescriptionMetadata. Neither runs if
            // HasMetadata returned true above.
            context.MarkSeen(_metadata);
        WebComponentBoolValueChangedEventArgsDescriptionMetadata.Register(context);
    VoidEventArgsDescriptionMetadata.Register(context);
    }
        internal static void FillMetadata(Dictionary<string, string> metadata)
        {
            metadata["__qualifiedNameTS"] = "String:CheckboxBase";
            metadata["Name"] = "String";
            metadata["Value"] = "String";
            metadata["Disabled"] = "Boolean";
            metadata["Checked"] = "Boolean";
            metadata["Required"] = "Boolean";
            metadata["Invalid"] = "Boolean";
            metadata["LabelPosition"] = "ExportedType:string:CheckboxBaseLabelPosition";
            metadata["LabelPosition@names"] = "Before;After";
            metadata["AriaLabelledby"] = "String";
            metadata["ChangeRef"] = "EventRef::change";
            metadata["FocusRef"] = "EventRef::focus";
            metadata["BlurRef"] = "EventRef::blur";
        }

        public static void Register(TypeDescriptionContext context)
        {
            EnsureMetadata(context);
            context.RegisterDescriptionConstructor("WebCheckboxBase", () => new WebCheckboxBaseDescription());
            context.Register("WebCheckboxBase", _metadata);
        }
    }
}
