/*
 * Describes the radio group's Alignment and Content to a TypeDescriptionContext and registers them
 * under "WebRadioGroup", with a delegate that builds a WebRadioGroupDescription. The static
 * dictionary is filled only on the first EnsureMetadata call, and it is marked seen only when the
 * context does not already report it.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Controls.Description
{
	public class WebRadioGroupDescriptionMetadata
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
			context.MarkSeen(_metadata);
		}

		internal static void FillMetadata(Dictionary<string, string> metadata)
		{
			metadata["__qualifiedNameTS"] = "String:RadioGroup";

			metadata["Alignment"] = "ExportedType:string:RadioGroupAlignment";
			// Semicolon-separated names for the RadioGroupAlignment type string above.
			metadata["Alignment@names"] = "Vertical;Horizontal";

			metadata["Content"] = "Collection:object:ContentChildCollection:Object";
		}

		public static void Register(TypeDescriptionContext context)
		{
			EnsureMetadata(context);
			context.RegisterDescriptionConstructor("WebRadioGroup", delegate() { return new WebRadioGroupDescription(); });
			context.Register("WebRadioGroup", _metadata);
		}
	}
}
