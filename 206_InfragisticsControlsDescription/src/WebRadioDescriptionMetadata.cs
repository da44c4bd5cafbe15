/*
 * Describes the radio's properties to a TypeDescriptionContext as name-to-type strings and
 * registers a constructor for WebRadioDescription under "WebRadio". Unlike the simpler metadata
 * classes, EnsureMetadata also registers the metadata of two event argument types. It does so only
 * on the path where the context did not already report this dictionary.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Controls.Description
{
	public class WebRadioDescriptionMetadata
	{
		private static Dictionary<string, string> _metadata;

		private static void EnsureMetadata(TypeDescriptionContext context)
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
			// MarkSeen runs before the two dependent Register calls, so this dictionary is already
			// marked while they execute.
			context.MarkSeen(_metadata);
			WebComponentBoolValueChangedEventArgsDescriptionMetadata.Register(context);

			VoidEventArgsDescriptionMetadata.Register(context);
		}

		internal static void FillMetadata(Dictionary<string, string> metadata)
		{
			metadata["__qualifiedNameTS"] = "String:Radio";

			metadata["Name"] = "String";

			metadata["Value"] = "String";

			metadata["Checked"] = "Boolean";

			metadata["Disabled"] = "Boolean";

			metadata["Invalid"] = "Boolean";

			metadata["LabelPosition"] = "ExportedType:string:RadioLabelPosition";
			// The "@names" key lists the allowed label positions, separated by a semicolon.
			metadata["LabelPosition@names"] = "Before;After";

			metadata["AriaLabelledby"] = "String";

			metadata["Content"] = "Collection:object:ContentChildCollection:Object";

			metadata["ChangeRef"] = "EventRef::change";

			metadata["FocusRef"] = "EventRef::focus";

			metadata["BlurRef"] = "EventRef::blur";
		}

		public static void Register(TypeDescriptionContext context)
		{
			EnsureMetadata(context);
			context.RegisterDescriptionConstructor("WebRadio", delegate() { return new WebRadioDescription(); });
			context.Register("WebRadio", _metadata);
		}
	}
}
